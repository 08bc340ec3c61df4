/// <summary>
/// The spawner of ground enemies; its prefab and position are set in the scene.
/// </summary>
public class GroundEnemyManager : EnemyNormalManager
{
}
