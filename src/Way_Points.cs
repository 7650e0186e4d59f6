using UnityEngine;

/// <summary>
/// Moves a thief car along its PathWay's nodes while follow is true; a circular path starts over.
/// </summary>
public class Way_Points : MonoBehaviour
{
	public PathWay path;
	public bool follow = true;
	public float speed = 8f;
	int current;

	void Update()
	{
		if(!follow || path.nodes == null || current >= path.nodes.Length)
			return;
		Vector3 node = path.nodes[current].position;
		node.y = transform.position.y;
		transform.LookAt(path.nodes[current]);
		transform.position = Vector3.MoveTowards(transform.position, node, speed * Time.deltaTime);
		if(transform.position == node)
		{
			current++;
			if(current == path.nodes.Length && path.isCircular)
				current = 0;
		}
	}
}
