/*
 * A component holding only a private GameObject field, with no behaviour.
 */
using UnityEngine;

public class CreateTwoHero : MonoBehaviour {
	

		private GameObject HeroObj;
}
