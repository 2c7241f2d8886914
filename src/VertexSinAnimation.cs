/*
 * Moves each vertex's y by a sine wave from a saved copy of the base vertices, phase-shifted by
 * index times step. The update runs only while the renderer is visible.
 */
using UnityEngine;

public class VertexSinAnimation : MonoBehaviour {
	private MeshRenderer meshRenderer;
	public float scale = 0.05f;
	public float speed = 4.0f;
	public float step = 0.4f;

	private Vector3[] baseVertices;
	private Vector3[] vertices;
	
	private Mesh mesh;
	private float time = 0.0f;
 
	void Start() { 
		meshRenderer = this.gameObject.GetComponent<MeshRenderer>();
		MeshFilter filter = this.gameObject.GetComponent<MeshFilter>();
		// Reading filter.mesh gives this object its own mesh instance, so the writes below do not
		// change a shared asset.
		mesh = filter.mesh; 
		baseVertices = mesh.vertices;  
		vertices = new Vector3[baseVertices.Length]; 
	} 
	
	void FixedUpdate(){  
		if (meshRenderer.isVisible) {
			// Time advances only while visible, so the wave pauses off screen rather than skipping
			// ahead.
			time += Time.deltaTime;
	 
			for (int i = 0; i < vertices.Length; i++){
				Vector3 vertex = baseVertices[i];
				// Offsets stay within ±scale, e.g. ±0.05, since each frame starts again from the
				// base vertex.
				vertex.y += Mathf.Sin(time * speed + (i * step)) * scale;
				vertices[i] = vertex; 
			}
			
			mesh.vertices = vertices; 
		}
	}
}
