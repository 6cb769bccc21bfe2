/*
 * Animates one menu cloud that drifts toward a target point, shrinks and, once small enough, fades
 * out. It destroys itself when nearly transparent. Unset targets default to a point below and to
 * the right of the spawn point with a half-alpha grey tint, and each cloud gets a random mesh.
 */
using UnityEngine;

public class SceneMenuCloud : MonoBehaviour {
	
	Transform _transform;
	Renderer _render;
	public Mesh[] meshes;
	
	public Color color;
	public Vector3 vMove;
		
	// Use this for initialization
	void Start ()
	{
		_transform = transform;
		_render = renderer;
		// A zero x target counts as unset, so the default target and colour are used.
		if(vMove.x == 0)
		{
			vMove = _transform.position + new Vector3(1,-1.5f,0);
			color = new Color(0.5f,0.5f,0.5f,0.5f);
		}
		
		GetComponent<MeshFilter>().mesh = meshes[Random.Range(0,meshes.Length)];
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Depth follows scale, so the cloud moves toward z = -1 as it shrinks.
		vMove = new Vector3(vMove.x, vMove.y, -1f + _transform.localScale.z);
		
		_transform.position = Vector3.Lerp(_transform.position, vMove, Time.deltaTime/15f);
		_transform.localScale = Vector3.Lerp(_transform.localScale, Vector3.zero, Time.deltaTime/10);
		
		// Fading starts only once the x scale reaches 4 or less.
		if(_transform.localScale.x <= 4)
		{
			color = Color.Lerp(color, new Color(0.5f,0.5f,0.5f,0), Time.deltaTime/15f);
			_render.material.SetColor("_TintColor", color);
		}
		// Below 0.02 alpha the cloud is destroyed; a preset colour already at or under that goes
		// on its first frame.
		if(color.a <= 0.02)
			Destroy(gameObject);
		
	}
}
