/// <summary>
/// The garage's car turntable; Drive It takes the car off it.
/// </summary>
public class ManagerCarRotating : Singleton<ManagerCarRotating>
{
	public bool driveItEnabled = true;

	public void DisableDriveIt()
	{
		driveItEnabled = false;
	}
}
