/// <summary>
/// Top bar panel whose three show and hide hooks do nothing by default.
/// </summary>
public abstract class NavTopBar : NavPanel {
	public virtual void ConfigurePreShow() {
	}
	public virtual void ConfigurePostShow() {
	}
	public virtual void ConfigurePreHide() {
	}
}
