/*
 * Gathers each direct child's PickPoint component, in child order, into an array at scene start.
 */
using UnityEngine;

public class Level : MonoBehaviour {
		
		private PickPoint[] pickPoints;
		void Start () {
		int childs = transform.childCount;
		pickPoints = new PickPoint[childs];
				
		for (int i = 0; i < childs; i++) {
						pickPoints [i] = transform.GetChild(i).GetComponent<PickPoint> ();
						
						
				}

		}
		
}
