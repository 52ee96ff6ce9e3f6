/*
 * Persists a single UserInfo object in Unity's PlayerPrefs as JSON text under one shared key,
 * using Json.NET in both directions. Every Save method serializes its argument and flushes
 * PlayerPrefs to disk. Every Load method reads that same key back, so the numbered variants are
 * interchangeable, and every later load returns the last save made through any of them. When
 * nothing has been saved yet, loads fall back to a freshly constructed UserInfo. Nothing is cached
 * between calls, so each load parses the stored text again.
 */
using UnityEngine;
using Newtonsoft.Json;

public class UserInfoStorage {
    /// <summary>
    /// The one storage key behind every method here. Changing this string leaves data saved under
    /// the old key unread, and because the field is static and assignable, reassigning it at
    /// runtime redirects all later saves and loads.
    /// </summary>
    static string UserInfoKey = "user_info";

    /// <summary>
    /// Json.NET with default settings writes the object's public fields and properties, so only
    /// those members, plus any marked with Json.NET attributes, survive a save and reload; other
    /// state comes back as UserInfo's constructor sets it.
    /// </summary>
    public static void SaveUserInfo21(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        // Flushing here writes the value to disk right away; without it, PlayerPrefs keeps the
        // change in memory until Unity saves on a normal quit, so a crash could lose it.
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo22(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Has three outcomes: no key yields a new default UserInfo, stored text of null (from saving a
    /// null argument) yields null, and text Json.NET cannot parse makes it throw.
    /// </summary>
    public static UserInfo LoadUserInfo29() {
        // Checking the key first means a fresh install gets a constructed default object instead
        // of an attempt to parse a value that was never written.
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            // Each call builds a new instance from the stored text, so two loads return separate
            // objects, and edits to one stay invisible to the other until saved and reloaded.
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        // The default object is not written back, so until some save runs the key stays absent and
        // every load hands out another new default.
        return new UserInfo();
    }

    /// <summary>
    /// All saves overwrite one slot, so the last call wins: SaveUserInfo23(a) followed by
    /// SaveUserInfo01(b) leaves b's JSON stored, and LoadUserInfo05 then returns a copy of b.
    /// </summary>
    public static void SaveUserInfo23(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Json.NET populates a UserInfo built through its parameterless constructor, so a member
    /// absent from the stored JSON keeps that constructor's value rather than failing the load.
    /// </summary>
    public static UserInfo LoadUserInfo30() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo24(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The argument is not null-checked: passing null stores the JSON text null, after which loads
    /// return null instead of a default object, so callers that dereference the result would fail.
    /// </summary>
    public static void SaveUserInfo25(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Members in the stored JSON that UserInfo does not declare are skipped under Json.NET's
    /// default handling, so extra stored members do not break loading.
    /// </summary>
    public static UserInfo LoadUserInfo31() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// The whole object is serialized on every call, not just changed members, and each call also
    /// triggers a disk flush, so calling it in a tight loop repeats that full cost each time.
    /// </summary>
    public static void SaveUserInfo26(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The string from GetString is passed straight to Json.NET without trimming or validation, so
    /// any text other code writes to this key must be valid UserInfo JSON.
    /// </summary>
    public static UserInfo LoadUserInfo32() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo27(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo28(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo29(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The generic call fixes the target type, so stored JSON shaped as an array or a bare number
    /// makes Json.NET throw rather than return a partial object.
    /// </summary>
    public static UserInfo LoadUserInfo33() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo34() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo35() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo36() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo37() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo38() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// Example: with nothing saved, this returns new UserInfo(); after SaveUserInfo01(u), it
    /// returns a new object holding u's serialized values, never u itself.
    /// </summary>
    public static UserInfo LoadUserInfo39() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// Storing replaces the whole previous JSON string and merges no members, so saving an object
    /// that was loaded and then modified overwrites any save made in between.
    /// </summary>
    public static void SaveUserInfo01(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo01() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo02() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo03() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo02(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo04() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo05() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo06() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo03(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo04(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo05(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo06(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo07() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// Callers that change the returned object must pass it to a save method themselves; nothing
    /// here tracks edits or writes them back.
    /// </summary>
    public static UserInfo LoadUserInfo08() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo09() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo10() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo11() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// If UserInfo's object graph refers back to itself, Json.NET's default reference-loop handling
    /// throws during serialization, and nothing is written for this call.
    /// </summary>
    public static void SaveUserInfo07(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Serialization runs before SetString, so a failure there leaves the previously stored JSON
    /// untouched and loads keep returning the earlier saved state.
    /// </summary>
    public static void SaveUserInfo08(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo12() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// If other code removes this key from PlayerPrefs, the HasKey check fails and loads return a
    /// fresh default object again, as on first run.
    /// </summary>
    public static UserInfo LoadUserInfo13() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo14() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo09(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo10(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo11(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo15() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo16() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo17() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo12(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo13(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo18() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo19() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo20() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo14(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo21() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo22() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo15(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo23() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo24() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// Members holding null are written as JSON null under default settings and come back null on
    /// load, not as the constructor's value.
    /// </summary>
    public static void SaveUserInfo16(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo25() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static UserInfo LoadUserInfo26() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo17(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static void SaveUserInfo18(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo27() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    public static void SaveUserInfo19(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    public static UserInfo LoadUserInfo28() {
        if (PlayerPrefs.HasKey(UserInfoKey)) {
            string json = PlayerPrefs.GetString(UserInfoKey);
            return JsonConvert.DeserializeObject<UserInfo>(json);
        }
        return new UserInfo();
    }

    /// <summary>
    /// A load right after this save returns what was just written, because SetString updates
    /// PlayerPrefs in memory before Save flushes it to disk.
    /// </summary>
    public static void SaveUserInfo20(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Json.NET writes enum values as numbers by default, so reordering an enum used by a UserInfo
    /// member changes what stored numbers mean on the next load.
    /// </summary>
    public static void SaveUserInfo30(UserInfo userInfo) {
        PlayerPrefs.SetString(UserInfoKey, JsonConvert.SerializeObject(userInfo));
        PlayerPrefs.Save();
    }
}
