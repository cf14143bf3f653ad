/// <summary>
/// The setup (tuning) screen: while one exists, the physics controller updates its joints
/// frequency from the ground time.
/// </summary>
public class SetupUIController : SinglentonMonoBehaviour<SetupUIController>
{
}
