using UnityEngine;

public static class AssetFinder
{
    // The enemy grouping assets that are loaded.
    public static EnemyGroupingAsset[] AllEnemyGroupings => Resources.FindObjectsOfTypeAll<EnemyGroupingAsset>();
}
