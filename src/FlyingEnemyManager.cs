/// <summary>
/// The spawner of flying enemies; its prefab and position are set in the scene.
/// </summary>
public class FlyingEnemyManager : EnemyNormalManager
{
}
