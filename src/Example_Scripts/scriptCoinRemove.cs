/*
 * Each ChangePos cuts the y scale by 1 and lowers the object by 0.5; once y scale is 1 or less,
 * the object is destroyed.
 */
using System;
using UnityEngine;

[Serializable()]
public class scriptCoinRemove : MonoBehaviour {
	public virtual void ChangePos () {
		if(transform.localScale.y > 1){
			var position = transform.position; position.y = position.y - 0.5f; transform.position = position;
				
			var scale = transform.localScale; scale.y = scale.y - 1; transform.localScale = scale;
			
		}else{
			Destroy(this.gameObject);
		}
	}
}
