/*
 * Indexes the direct children of the GameObject this component sits on by name, and hands them out
 * as GameObjects or as their Slider, Button, Text, InputField or Image components. Awake fills the
 * shared elements dictionary, and each re-index method clears and refills it from the current
 * children, so lookups see only what existed at the last index. Every lookup checks the key first;
 * when the key is absent it logs the key and returns null instead of throwing. The panel helpers
 * use these lookups to show, hide, raise or lock named children. A lazily found static reference
 * lets other scripts reach a scene instance without holding a field.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GuiManager : MonoBehaviour
{
	/// <summary>
	/// Every static accessor and the Instance property read and write this one field, so whichever
	/// runs first pays for the scene search.
	/// </summary>
	static GuiManager instance = null; // start off as null, we check if its set later

	/// <summary>
	/// Keys are child names exactly as they appear in the hierarchy, and they match
	/// case-sensitively. Values are references, so changes made to a child show through, but added,
	/// removed or renamed children appear only after a re-index. A destroyed child keeps its key
	/// until then.
	/// </summary>
	public Dictionary<string, GameObject> elements = new Dictionary<string, GameObject>();
	/// <summary>
	/// Clearing first means a repeat call rebuilds the same entries instead of throwing on keys
	/// already present. Only immediate children are walked, so a Text two levels down is not
	/// indexed. If two children share a name, Add throws ArgumentException, and the dictionary
	/// keeps only the children visited before the clash.
	/// </summary>
	public void RefreshCacheFromChildren()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("without cache buster, url:\n" + elements.Count + "[UserInfo] payitem not found");
	}

	/// <summary>
	/// The scene search runs only while the cached field is null. Unity's overloaded == treats a
	/// destroyed component as null, so after the manager is destroyed the next call searches again.
	/// With no GuiManager loaded, FindObjectOfType yields null, and every call repeats the search.
	/// </summary>
	public static GuiManager LoadInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
    /// <summary>
    /// A missing key logs and returns null. A present key whose object has no Slider also returns
    /// null through GetComponent, but without a log, so callers must null-check in both cases.
    /// </summary>
    public Slider TryGetSlider(string key)
	{
		// Testing ContainsKey before the indexer keeps a missing key from raising
		// KeyNotFoundException.
		if(elements.ContainsKey(key) == false){ Debug.Log("Loss" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

    /// <summary>
    /// Suppose a child named "Spin" holds a Button: TryGetButton("Spin") returns that Button, while
    /// TryGetButton("spin") logs and returns null.
    /// </summary>
    public Button TryGetButton(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("True" + key); return null; }
		else return elements[key].GetComponent<Button>();
	}

	public Text TryGetText(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("START_LOBBY" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}
	/// <summary>
	/// Call this after adding, removing or renaming children at runtime. Until then, lookups still
	/// see the old set of names.
	/// </summary>
	public void RebuildElementIndex()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("NUnit.Framework.Assertion" + elements.Count + "[ResponseConfig] Demo mode is ");
	}

	/// <summary>
	/// Activates the named child and moves it to the end of its parent's child list. Under a uGUI
	/// Canvas the last sibling is drawn over the earlier ones, so the panel appears on top. Calling
	/// it on a panel that is already active still raises it. A missing name is only logged by
	/// getUI.
	/// </summary>
	public void activatePanel(string panelName, float duration = 1f)
	{
		GameObject panel = getUI(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		// Reordering leaves the dictionary untouched, because entries are keyed by name.
		panel.transform.SetAsLastSibling();
	}

    /// <summary>
    /// Nothing is thrown here. A missing key or a missing Slider gives null, the same as
    /// TryGetSlider.
    /// </summary>
    public Slider GetSliderStrict(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("\"NaN\"" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

    public Slider GetSliderQuiet(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("reason" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

	public Text GetTextSafe(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("Net status changed: " + key); return null; }
		else return elements[key].GetComponent<Text>();
	}
	/// <summary>
	/// Awake already runs the same rebuild through cacheGui. Calling this again on an unchanged
	/// hierarchy produces identical entries.
	/// </summary>
	public void ReindexElements()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("\t" + elements.Count + "NUnit.Framework.Assert");
	}

	/// <summary>
	/// Returns only the legacy UnityEngine.UI InputField. A child that uses a different text-entry
	/// component type yields null.
	/// </summary>
	public InputField getInputField(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("key not found = " + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}
	/// <summary>
	/// A later call, after any accessor has cached the manager, returns the stored reference
	/// without searching the scene.
	/// </summary>
	public static GuiManager FetchInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
	public void IndexTransformChildren()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("Assembly" + elements.Count + "OnScatterSymbolHit Callback");
	}
    /// <summary>
    /// Returns the GameObject itself, with no component lookup. If the key is present but its
    /// object was destroyed, the returned reference compares equal to null under Unity's ==, so the
    /// show and hide helpers' null checks skip it.
    /// </summary>
    public GameObject FindElementObject(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(" SCATTER PAYS " + key); return null; }
		else return elements[key];
	}
	public static GuiManager ObtainInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
    public Slider GetSliderChecked(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(")." + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

	public Text GetTextChecked(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("<b><size=18>" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}
	public void ReloadElementCache()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("Custom Method Expected Data: " + elements.Count + "[ReferrerUtils] Initialization");
	}

	public Text GetTextLookup(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("getLibraryVersion" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

	public Text GetTextFinder(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("setSessionTimeout" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

    public InputField TryGetInputField(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("\t" + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}

	public Text GetTextResolver(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(")" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

    public Image TryGetImage(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("_linesPlayed" + key); return null; }
		else return elements[key].GetComponent<Image>();
	}
	/// <summary>
	/// Deactivating the child also hides all of its descendants. The child is still moved to the
	/// last sibling, so once reactivated it sits over its siblings even if the code that
	/// reactivates it doesn't reorder.
	/// </summary>
	public void HideScatterElement(string panelName, float duration = 1f)
	{
		GameObject panel = FindElementObject(panelName);
		if(panel == null) return;

		panel.SetActive(false);
		panel.transform.SetAsLastSibling();
	}

	public Button getButton(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("key not found = " + key); return null; }
		else return elements[key].GetComponent<Button>();
	}
	public void ShowScatterElement(string panelName, float duration = 1f)
	{
		GameObject panel = FindElementObject(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		panel.transform.SetAsLastSibling();
	}
	/// <summary>
	/// Property form of the lazy accessors. For example, GuiManager.Instance.getText("Score") works
	/// from any script while a GuiManager is loaded; otherwise Instance is null and the chained
	/// call throws NullReferenceException.
	/// </summary>
	public static GuiManager Instance { 
		get{ 
			if(instance == null) {
				instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
			}
			return instance; 
		}
	}

	public GameObject FindScatterObject(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("<color=#000000>" + key); return null; }
		else return elements[key];
	}
	/// <summary>
	/// Restores input without touching the active state or alpha. The element must carry a
	/// CanvasGroup: GetComponent returns null otherwise, and the assignment throws.
	/// </summary>
	public void EnableCanvasGroup(string panelName)
    {
		GameObject newPanel = FindCloseObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = true;
	}

    public Slider GetSliderStore(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("ERROR: You must define at least 1 payline in Payline Setup" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

	public Text GetTextStore(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("+" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

	/// <summary>
	/// Base lookup for activatePanel, ShowUiPanel, ShowLayoutPanel and deactivatePanel. A mistyped
	/// panel name shows up in the console together with the key.
	/// </summary>
	public GameObject getUI(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("key not found = " + key); return null; }
		else return elements[key];
	}
	/// <summary>
	/// Resolves the name through FindSuccessObject, which reads the same dictionary. The element
	/// stays visible, but selectables under its CanvasGroup stop taking input.
	/// </summary>
	public void DisableCanvasGroup(string panelName)
    {
		GameObject newPanel = FindSuccessObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = false;
	}
	/// <summary>
	/// Foreach over a Transform yields children in sibling order. Lookups go by name, so that order
	/// plays no part in what is found.
	/// </summary>
	public void CollectDirectChildren()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("current-uiculture" + elements.Count + "count");
	}
	public void ScanChildObjects()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("InternetReachabilityVerifier.Status: " + elements.Count + "_linesPlayed");
	}

	public InputField GetInputFieldSafe(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("NUnit.Core.ExpectedExceptionTestCase" + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}

	public Text GetTextLabel(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("label" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}
	public void MapChildElements()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("js result: " + elements.Count + "IntegrationTest Run interrupted");
	}

	public Button GetButtonReport(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("reportEvent" + key); return null; }
		else return elements[key].GetComponent<Button>();
	}

	public InputField GetInputFieldRefer(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("GetRefer" + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}

	public Text GetTextRight(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("right" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

	public Text GetTextTime(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("time" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

	public Image GetImageSlot(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("setting slot credits = " + key); return null; }
		else return elements[key].GetComponent<Image>();
	}

	public InputField GetInputFieldPlain(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("\t" + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}
	/// <summary>
	/// Indexing here fills the dictionary as soon as this object loads, before its own Start.
	/// Another object's Awake may run first, and a lookup made there finds an empty dictionary and
	/// returns null.
	/// </summary>
	void Awake() {
		cacheGui();   
	}

	public Image GetImageQuoted(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("\"NaN\"" + key); return null; }
		else return elements[key].GetComponent<Image>();
	}

    public void RefreshElementMap()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("&subId=" + elements.Count + "setLogEnabled");
	}
	/// <summary>
	/// Static fields can outlive the scene. With the field null, the next accessor call searches
	/// again instead of returning the old component.
	/// </summary>
	void OnApplicationQuit()
	{
		instance = null;
	}
	/// <summary>
	/// Finds the element through FindReelObject, so a missing name logs there and nothing changes
	/// here.
	/// </summary>
	public void EnableScatterGroup(string panelName)
    {
		GameObject newPanel = FindReelObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = true;
	}
	public GameObject FindRunnerObject(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("Created Test Runner" + key); return null; }
		else return elements[key];
	}

	public InputField GetInputFieldSpaced(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(" " + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}

	public Button GetButtonSkip(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(" not found. Skipping." + key); return null; }
		else return elements[key].GetComponent<Button>();
	}

	public Slider GetSliderTrue(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("true" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

	public static GuiManager RetrieveInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
	public GameObject FindCloseObject(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("</color>" + key); return null; }
		else return elements[key];
	}
	/// <summary>
	/// Same steps as ShowScatterElement: a missing or destroyed name returns early; otherwise the
	/// element is activated and raised to the last sibling.
	/// </summary>
	public void ShowFoundElement(string panelName, float duration = 1f)
	{
		GameObject panel = FindElementObject(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		panel.transform.SetAsLastSibling();
	}
    /// <summary>
    /// Rebuild used by Awake. For example, a parent with children "Menu", "Score" and "Lives" ends
    /// with three entries and logs a count of 3. Inactive children are indexed too, since Transform
    /// enumeration includes them, which is what lets the show helpers find hidden panels.
    /// </summary>
    public void cacheGui()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("GUI indexed " + elements.Count + " items.");
	}
	/// <summary>
	/// Blocks input on the element's CanvasGroup while leaving it active and drawn.
	/// </summary>
	public void DisableScatterGroup(string panelName)
    {
		GameObject newPanel = FindReelObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = false;
	}

	public static GuiManager LocateInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
	public Image GetImageLabel(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("label" + key); return null; }
		else return elements[key].GetComponent<Image>();
	}
	public void RebuildElementMap()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("Failure" + elements.Count + "setCollectInstalledApps");
	}
	public Button GetButtonFailed(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(" Failed: " + key); return null; }
		else return elements[key].GetComponent<Button>();
	}

	/// <summary>
	/// Does not undo activatePanel's SetActive: the panel stays visible and only its CanvasGroup
	/// stops taking input. The panel must have a CanvasGroup, or the assignment throws.
	/// </summary>
	public void deactivatePanel(string panelName)
	{
		GameObject panel = getUI(panelName);
		if(panel == null) return;

		panel.GetComponent<CanvasGroup>().interactable = false;
	}
	void Update() {
		
	}

	public static GuiManager SearchInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
	public Image getImage(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("key not found = " + key); return null; }
		else return elements[key].GetComponent<Image>();
	}
	/// <summary>
	/// Same activate-and-raise steps as activatePanel, but the name is resolved through
	/// FindReelObject.
	/// </summary>
	public void ShowUiElement(string panelName, float duration = 1f)
	{
		GameObject panel = FindReelObject(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		panel.transform.SetAsLastSibling();
	}
	public Text getText(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("key not found = " + key); return null; }
		else return elements[key].GetComponent<Text>();
	}
	public static GuiManager FindInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}
	public void EnableElementGroup(string panelName)
    {
		GameObject newPanel = FindSuccessObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = true;
	}

	public Button GetButtonBoolean(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log(" is not a boolean array" + key); return null; }
		else return elements[key].GetComponent<Button>();
	}

	public InputField GetInputFieldFinished(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("IntegrationTest finished" + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}

	public Button GetButtonPlayed(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("_linesPlayed" + key); return null; }
		else return elements[key].GetComponent<Button>();
	}
	public Text GetTextCycle(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("OnWinDisplayedCycle Callback" + key); return null; }
		else return elements[key].GetComponent<Text>();
	}
	/// <summary>
	/// Resolves the name through FindCloseObject, so a missing name is logged there before the
	/// early return.
	/// </summary>
	public void ShowMapElement(string panelName, float duration = 1f)
	{
		GameObject panel = FindCloseObject(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		panel.transform.SetAsLastSibling();
	}
	/// <summary>
	/// Resolves the name through FindRunnerObject. A missing element returns early, and a missing
	/// CanvasGroup throws on the assignment.
	/// </summary>
	public void DisableRunnerGroup(string panelName)
    {
		GameObject newPanel = FindRunnerObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = false;
	}
	/// <summary>
	/// Mirror of ShowFoundElement: it deactivates instead of activating, and still moves the
	/// element to the last sibling.
	/// </summary>
	public void HideFoundElement(string panelName, float duration = 1f)
	{
		GameObject panel = FindElementObject(panelName);
		if(panel == null) return;

		panel.SetActive(false);
		panel.transform.SetAsLastSibling();
	}
	/// <summary>
	/// Same CanvasGroup lock as DisableCanvasGroup, with the name resolved through FindCloseObject.
	/// </summary>
	public void DisableCloseGroup(string panelName)
    {
		GameObject newPanel = FindCloseObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = false;
	}

	/// <summary>
	/// Backs DisableCanvasGroup and EnableElementGroup. A missing key returns null, so both of them
	/// return early.
	/// </summary>
	public GameObject FindSuccessObject(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("SuccesBuy" + key); return null; }
		else return elements[key];
	}
	public void ShowUiPanel(string panelName, float duration = 1f)
	{
		GameObject panel = getUI(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		panel.transform.SetAsLastSibling();
	}

	public Slider GetSliderDown(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("down" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}
	
	/// <summary>
	/// Full clear-and-refill like cacheGui. Keys left over from children removed since the last
	/// index disappear here.
	/// </summary>
	public void ResetElementMap()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("&subId=" + elements.Count + "0");
	}
	public Text GetTextPassed(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("Passed: " + key); return null; }
		else return elements[key].GetComponent<Text>();
	}

	public Image GetImageApp(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("app" + key); return null; }
		else return elements[key].GetComponent<Image>();
	}

	/// <summary>
	/// Returns null while no GuiManager is loaded. Callers chaining member access onto it would
	/// throw.
	/// </summary>
	public static GuiManager SeekInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}

	public Slider GetSliderPercent(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("%" + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

	/// <summary>
	/// Backs EnableScatterGroup, DisableScatterGroup, ShowUiElement and EnableReelGroup. A present
	/// key returns the object itself, even one that is currently inactive.
	/// </summary>
	public GameObject FindReelObject(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("3-Reel Retro 2D Slot" + key); return null; }
		else return elements[key];
	}

	/// <summary>
	/// If the object lacks a Slider, GetComponent returns null with no log, unlike the missing-key
	/// case.
	/// </summary>
	public Slider getSlider(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("key not found = " + key); return null; }
		else return elements[key].GetComponent<Slider>();
	}

	/// <summary>
	/// Re-index the children after runtime changes to the hierarchy, so that newly named children
	/// become reachable.
	/// </summary>
	public void UpdateElementMap()
	{
		elements.Clear();
		foreach (Transform t in gameObject.transform)
		{
			elements.Add(t.name,t.gameObject);
		}
		Debug.Log("app" + elements.Count + "app");
	}

	public Button GetButtonSkipped(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("skipped" + key); return null; }
		else return elements[key].GetComponent<Button>();
	}

	public static GuiManager ResolveInstance() {
		if(instance == null){
			instance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}
		return instance; 
	}

	public InputField GetInputFieldApi(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("getLibraryApiLevel" + key); return null; }
		else return elements[key].GetComponent<InputField>();
	}

	/// <summary>
	/// Re-enables input on the CanvasGroup found through FindReelObject, pairing with
	/// DisableScatterGroup, which uses the same lookup.
	/// </summary>
	public void EnableReelGroup(string panelName)
	{
		GameObject newPanel = FindReelObject(panelName);
		if(newPanel == null) return;
		newPanel.GetComponent<CanvasGroup>().interactable = true;
	}

	public Image GetImageInfo(string key)
	{
		if(elements.ContainsKey(key) == false){ Debug.Log("game info is null" + key); return null; }
		else return elements[key].GetComponent<Image>();
	}

	/// <summary>
	/// Same activate-and-raise steps as activatePanel. Repeated calls only re-raise a panel that is
	/// already shown.
	/// </summary>
	public void ShowLayoutPanel(string panelName, float duration = 1f)
	{
		GameObject panel = getUI(panelName);
		if(panel == null) return;

		panel.SetActive(true);
		panel.transform.SetAsLastSibling();
	}
}
