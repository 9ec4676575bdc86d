/*
 * Passes trigger entries on this pickup collider to the assigned hero's colProps.
 */
using UnityEngine;



public class HeroPropsCol : MonoBehaviour
{
	
		public HeroOneControl _heroControl;
		
		void OnTriggerEnter2D(Collider2D other)
		{
				_heroControl.colProps(other);
		}
}
