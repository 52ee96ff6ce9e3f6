// Stand-in for the types of Unity's integration test tools (UnityTest) that the game's test
// result and assertion classes build on.
using UnityEngine;

namespace UnityTest
{
    public interface IResultIdentity { }

    public enum OutcomeKind { Success, Failure, Error, Ignored, Skipped, Cancelled }

    public class TestComponent : MonoBehaviour
    {
        public bool dynamic;
        public string dynamicTypeName;
    }

    public abstract class ActionBase
    {
        public virtual string GetFailureMessage() { return GetType().Name + " assertion failed."; }
    }

    public abstract class ComparerBaseGeneric<T1, T2> : ActionBase { }

    public class AssertionComponent : MonoBehaviour
    {
        public ActionBase Action;
        public string creationFile;
        public int creationLine;

        public string GetCreationLocation() { return creationFile + ":" + creationLine; }
    }
}
