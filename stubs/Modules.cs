// Stand-in for Unity's modules that the scripts call: UnityEngine.UI, UnityEngine.AI,
// UnityEngine.SceneManagement, UnityEngine.EventSystems, the AOT namespace, and the Unity Ads
// service (UnityEngine.Advertisements), which is only recorded: no ad is fetched or shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Math.Max(0f, Math.Min(1f, value)); } }
    }

    /// <summary>The value stays between minValue and maxValue, as Unity's.</summary>
    public class Slider : Behaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1f;
        public float value { get { return current; } set { current = Math.Max(minValue, Math.Min(maxValue, value)); } }
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.AI
{
    /// <summary>While enabled it moves its object straight toward the destination (no navmesh).</summary>
    public class NavMeshAgent : Behaviour
    {
        bool hasPath;
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        internal override void Tick(float deltaTime)
        {
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineStandIn.LoadedScenes.Add(sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The host sets the clicked button with SetSelectedGameObject before it calls the button's method.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        void OnEnable() { current = this; }
    }
}

namespace AOT
{
    /// <summary>Marks native callbacks on AOT platforms; nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>Ready once initialized; a showing is recorded and ends with NextResult, or fails when not ready.</summary>
    public static class Advertisement
    {
        static bool initialized;
        /// <summary>Stand-in only: placements shown, in order ("" for the default one).</summary>
        public static readonly List<string> Shown = new List<string>();
        /// <summary>Stand-in only: the result a showing reports; a test may set another.</summary>
        public static ShowResult NextResult = ShowResult.Finished;
        /// <summary>Stand-in only: false makes IsReady answer false (no ad to show).</summary>
        public static bool AdsAvailable = true;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() { return initialized && AdsAvailable; }
        public static bool IsReady(string placementId) { return IsReady(); }
        public static void Show() { Show("", null); }
        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady()) { showOptions?.resultCallback?.Invoke(ShowResult.Failed); return; }
            Shown.Add(placementId);
            showOptions?.resultCallback?.Invoke(NextResult);
        }

        internal static void ResetStandIn()
        {
            initialized = false;
            Shown.Clear();
            NextResult = ShowResult.Finished;
            AdsAvailable = true;
        }
    }
}
