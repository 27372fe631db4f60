/// <summary>
/// The car whose progress is reported.
/// </summary>
public class ManagerGoogleAutoned : Singleton<ManagerGoogleAutoned>
{
	public class ProgressCar
	{
		public CarID carID;
	}

	public ProgressCar progressCar = new ProgressCar();
}
