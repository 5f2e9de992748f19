/// <summary>
/// Side raycast of a traffic car: sideways offset from the car's centre and angle of the ray.
/// </summary>
public class RaycastParams
{
	public float offsFromTCCenter;
	public float angle;
}
