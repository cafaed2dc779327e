/// <summary>
/// Groups twelve boolean flags, a float array and four doubles; copying the struct copies the array
/// reference, not its elements.
/// </summary>
public struct NSConfig {
	public bool isnavstax;
	public bool kma30;
	public bool kr165a;
	public bool kx165;
	public bool kn62;
	public bool kr87;
	public bool kt74;

	public bool kr165com2;
	public bool kr165nav2;
	public bool kx165com2;
	public bool kx165nav2;
	public bool kn62nav2;

	public float[] chfreq;

	public double x;
	public double y;
	public double w;
	public double h;
}
