/*
 * Caches the object's local position at Awake and returns it through a getter.
 */
using UnityEngine;

public class CreateOneHero : MonoBehaviour {


		private GameObject HeroObj;
	
		private Vector3 _playerLocalPos;
		
		void Awake () {

			_playerLocalPos = transform.localPosition;

		}
		
		public Vector3 getPlayerLocalPos()
		{
		return _playerLocalPos;
		}

}
