/*
 * Collects its child transforms into nodes at Start, which also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour 
{
	public Transform[] nodes;
    public bool isCircular = false;
    void Start () 
    {
        Transform[] transformArray = GetComponentsInChildren<Transform>();
        // Index 0 of the returned array is this object's own transform, so it is skipped.
        nodes = new Transform[transformArray.Length - 1];
        for (int i = 0; i < nodes.Length;i++)
        {
            nodes[i] = transformArray[i + 1];
        }
    }

	void  Update () 
    {
		for(int i=0;i<nodes.Length-1;i++)
		{
		}
    }
}
