using System;
using UnityEngine;

[Serializable()]
public class scriptCoinRemove : MonoBehaviour {
	public virtual void ChangePos () {
		if(transform.localScale.y > 1){
			var tempPosY = transform.position.y - 0.5f;
			var tempPos = transform.position; float newY; tempPos.y = newY = tempPosY; transform.position = tempPos;
				
			var tempSize = transform.localScale.y - 1;
			var tempScale = transform.localScale; float newScaleY; tempScale.y = newScaleY = tempSize; transform.localScale = tempScale;
			
		}else{
			Destroy(this.gameObject);
		}
	}
}
