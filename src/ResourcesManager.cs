/*
 * Loads every sprite under the icon atlas path once, in the static constructor on first use.
 * GetIcon then returns the first sprite whose name matches exactly, and otherwise logs an error
 * and returns null.
 */
using UnityEngine;

public class ResourcesManager {
    static Sprite[] iconsAtlas;

    static ResourcesManager() {
        iconsAtlas = Resources.LoadAll<Sprite>(ResourcePaths.IconsAtlasPath);
    }

    public static Sprite GetIcon(string name) {
        if (iconsAtlas == null) {
            Debug.LogError("[ResourcesManager] Icon Atlas not found");
            return null;
        }
        foreach (Sprite sprite in iconsAtlas) {
            if (sprite.name == name) {
                return sprite;
            }
        }
        Debug.LogError("[ResourcesManager] Ico not found " + name);
        return null;
    }
}
