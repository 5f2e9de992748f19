/*
 * Applies buoyancy and damping to a rigidbody from a grid of sample points. Start spreads SECTORS³
 * points over the bounds of colliderWater, stores them in local space, works out a lift force and
 * then disables the component. Once the component is enabled again, FixedUpdate pushes up at each
 * point near or below heightWater and records the forces for the gizmos.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloatingCar : MonoBehaviour {
	public float DAMPFER = 100.0F;
	public float WATER_DENSITY = 500;
	public int SECTORS = 3;
	private List<Vector3> points;
	private Bounds bounds;
	private float delta;
	private float volume;
	public Collider colliderWater;
	private float archimedesForceMagnitude;
	private Vector3 archimedesForce;
	public Rigidbody rigidbody1;
	List<Vector3[]> forces;
	
	// Use this for initialization
	void Start () {
		forces = new List<Vector3[]>();
		points = new List<Vector3>();
		
		bounds = colliderWater.bounds;
		
		for(int i = 0;i < SECTORS; ++i) {
			for(int j = 0;j < SECTORS; ++j) {
				for(int k = 0;k < SECTORS; ++k) {
                    // Each point sits at its cell's centre: with size 6 and SECTORS 3, x is min +
                    // 2·(i + 0.5), which gives min+1, min+3 and min+5.
                    float x = bounds.min.x + bounds.size.x / SECTORS * ((float)i + 0.5f);
                    float y = bounds.min.y + bounds.size.y / SECTORS * ((float)j + 0.5f);
                    float z = bounds.min.z + bounds.size.z / SECTORS * ((float)k + 0.5f);
					// The points are kept in local space, so the grid follows the object as it
					// moves and turns.
					Vector3 point = transform.InverseTransformPoint(new Vector3(x, y, z));
					points.Add(point);
				}
			}
		}
		
		volume = bounds.size.x * bounds.size.y * bounds.size.z / 2;
		
		// This is the total lift, which FixedUpdate shares evenly across the points.
		archimedesForceMagnitude = WATER_DENSITY * Mathf.Abs(Physics.gravity.y) * volume;
		archimedesForce = new Vector3(0.0f, archimedesForceMagnitude, 0.0f);
        
        enabled = false;
    }
	
	public static float heightWater = 0;
	private float GetWaterLevel(float x,float z) {
        return heightWater;
    }
	
	void FixedUpdate () {
		
		forces.Clear();
		
		if(bounds.size.x < bounds.size.y)
			delta = bounds.size.x;
		else
			delta = bounds.size.y;
		
		if(bounds.size.z < delta)
			delta = bounds.size.z;
		
		// delta is half of the smallest cell edge: a smallest size of 3 with SECTORS 3 gives 3 / 6
		// = 0.5.
		delta /= 2 * SECTORS;
		
		foreach(Vector3 point in points) {
			Vector3 worldPoint = transform.TransformPoint(point);
			float height = GetWaterLevel(worldPoint.x, worldPoint.z);
			if(worldPoint.y - delta < height) {
				Vector3 velocity = rigidbody1.GetPointVelocity(worldPoint);
				// A point at water level gives 0.5, one delta below gives 1 and one delta above
				// gives 0. The square root lifts partial values, so 0.25 becomes 0.5.
				float submergence = (height - worldPoint.y) / (2.0f * delta) + 0.5f;
				if(submergence > 1.0f) {
					submergence = 1.0f;
				} else if(submergence < 0.0f) {
					submergence = 0.0f;
				}
				
				Vector3 dragForce = -velocity * DAMPFER;
				Vector3 totalForce = ((Mathf.Sqrt(submergence)) * archimedesForce) / points.Count + dragForce;
				rigidbody1.AddForceAtPosition(totalForce, worldPoint);
				forces.Add(new Vector3[]{worldPoint, totalForce});
			}
		}
	}
	
	void OnDrawGizmos() {
		if(points == null || forces == null)
			return;
		
		Gizmos.color = Color.yellow;
		foreach(Vector3 point in points) {
			Gizmos.DrawCube(transform.TransformPoint(point), new Vector3(0.05f, 0.05f, 0.05f));
		}
		Gizmos.color = Color.cyan;
		foreach(Vector3[] vs in forces) {
			Gizmos.DrawCube(vs[0], new Vector3(0.05f, 0.05f, 0.05f));
            // The line's length is the force divided by the mass, which is the acceleration the
            // point adds.
            Gizmos.DrawLine(vs[0], vs[0] + (vs[1] / rigidbody1.mass));
		}
    }
}
