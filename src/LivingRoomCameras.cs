/// <summary>
/// The living room's cameras: GarageCamera's placements without following the garage's car
/// selection.
/// </summary>
public class LivingRoomCameras : GarageCamera
{
}
