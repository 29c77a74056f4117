/// <summary>
/// The driving inputs: the HUD and the control panels set them, the vehicle reads them.
/// </summary>
public static class Controller {

	public static float Accel;
	public static float Steer;
	public static bool Brake;
	public static bool Reverse;
}
