/*
 * Adds a LineRenderer with an additive particle material and a yellow-to-red gradient. Each frame
 * it places the points 0.5 apart along x on a sine wave that shifts with time.
 */
using UnityEngine;

public class PruebaLineRender : MonoBehaviour
{
		public Color c1 = Color.yellow;
		public Color c2 = Color.red;
		public int lengthOfLineRenderer = 20;

		void Start ()
		{
				LineRenderer lr = gameObject.AddComponent<LineRenderer> ();
				lr.material = new Material (Shader.Find ("Particles/Additive"));
				lr.SetColors (c1, c2);
				lr.SetWidth (0.2f, 0.2f);
				lr.SetVertexCount (lengthOfLineRenderer);

		}

		void Update ()
		{
				LineRenderer lineRenderer = GetComponent<LineRenderer> ();
				for (int i = 0; i < lengthOfLineRenderer; i++) {

						Vector3 pos = new Vector3 (i * 0.5f, Mathf.Sin (i + Time.time), 0.0f);
						lineRenderer.SetPosition (i, pos);
			
				}
		}
}
