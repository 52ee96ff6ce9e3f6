/*
 * Checks a set of engine-level pieces against the test engine, each in its own fact: icon lookup,
 * the TestResult wrapper, component assertion messages, the reachability verifier, the cube
 * collision logger and the analytics listener. Each fact builds what it needs in a fresh scene,
 * drives frames or collisions, then reads back either the objects' state or the shared Log.
 * Nothing is carried between facts.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityTest;
using Xunit;

public class PartsTests : EngineTest
{
    [Fact]
    public void GetIconFindsTheAtlasSpriteOrLogsAndGivesNull()
    {
        // A name found in the atlas gives back the sprite of that name. A missing name gives null
        // and writes one log line naming it.
        Assert.Equal("gold", ResourcesManager.GetIcon("gold").name);
        Assert.Null(ResourcesManager.GetIcon("nothing"));
        Assert.Contains("[ResourcesManager] Ico not found nothing", Log);
    }

    /// <summary>
    /// Makes a result around a new TestComponent on its own GameObject, optionally placed under a
    /// parent so that FullName has ancestors to join.
    /// </summary>
    static TestResult Result(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return new TestResult(go.AddComponent<TestComponent>());
    }

    [Fact]
    public void TestResultNamesStatesResetsCopiesAndCompares()
    {
        Transform group = new GameObject("Group").transform;
        group.parent = new GameObject("Root").transform;
        TestResult result = Result("Test", group);
        Assert.Equal("Root.Group.Test", result.FullName);
        // Each row gives a status, the outcome kind it must report, and its success and failure
        // flags. IsIgnored and IsTimeout are expected true only for their own status, so Timeout
        // is a failure but not a success.
        var states = new (TestResult.ResultStatus, OutcomeKind, bool, bool)[]
        {
            (TestResult.ResultStatus.Success, OutcomeKind.Success, true, false),
            (TestResult.ResultStatus.Failed, OutcomeKind.Failure, false, true),
            (TestResult.ResultStatus.Timeout, OutcomeKind.Cancelled, false, true),
            (TestResult.ResultStatus.NotRun, OutcomeKind.Skipped, false, false),
            (TestResult.ResultStatus.FailedException, OutcomeKind.Error, false, true),
            (TestResult.ResultStatus.Ignored, OutcomeKind.Ignored, false, false),
        };
        foreach (var (status, kind, success, failure) in states)
        {
            result.resultType = status;
            Assert.Equal(kind, result.ResultState);
            Assert.Equal((success, failure, status == TestResult.ResultStatus.Ignored, status == TestResult.ResultStatus.Timeout),
                (result.IsSuccess, result.IsFailure, result.IsIgnored, result.IsTimeout));
        }
        TestResult other = Result("Test");
        other.resultType = TestResult.ResultStatus.Failed;
        other.duration = 2;
        other.messages = "broke";
        other.stacktrace = "here";
        // CopyFrom takes status, duration, message and stack trace from the other result, but the
        // Id stays the receiver's own.
        result.CopyFrom(other);
        Assert.Equal((TestResult.ResultStatus.Failed, 2.0, "broke", "here"), (result.resultType, result.duration, result.Message, result.StackTrace));
        Assert.NotEqual(other.Id, result.Id);
        result.ResetToNotRun();
        Assert.Equal((TestResult.ResultStatus.NotRun, 0.0, "", ""), (result.resultType, result.Duration, result.Message, result.StackTrace));

        Assert.False(result.Equals(other));
        // Ordering follows the sign of the instance id difference of the two GameObjects, not the
        // names.
        Assert.Equal(Math.Sign(result.GameObject.GetInstanceID() - other.GameObject.GetInstanceID()), result.CompareTo(other));
        Assert.True(Result("A").CompareTo(other) < 0);
    }

    [Fact]
    public void DynamicTestsShareTheirTypeNameAsId()
    {
        TestResult[] results = { Result("One"), Result("Two") };
        foreach (TestResult r in results)
        {
            r.TestComponent.dynamic = true;
            r.TestComponent.dynamicTypeName = "MyTest";
        }
        // The results are built again after the flags are set; both then take the dynamic type
        // name as Id and compare equal.
        results = results.Select(r => new TestResult(r.TestComponent)).ToArray();
        Assert.Equal("MyTest", results[0].Id);
        Assert.True(results[0].Equals(results[1]));
    }

    /// <summary>
    /// A comparer that adds nothing, so the assertion has an Action to hold.
    /// </summary>
    class Broken : ComparerBaseGeneric<int> { }

    [Fact]
    public void AssertionExceptionTellsWhereItWasMade()
    {
        AssertionComponent assertion = new GameObject("A").AddComponent<AssertionComponent>();
        assertion.Action = new Broken();
        assertion.creationFile = "Level.unity";
        assertion.creationLine = 12;
        ComponentAssertionException e = new ComponentAssertionException(assertion);
        // The message is built from the creation file and line as "file:line".
        Assert.Equal("Created in Level.unity:12", e.Message);
    }

    [Fact]
    public void IrvLogsTheVerifierStatusChange()
    {
        Scenes.Irv();
        // Either status passes, so the fact holds whether or not the network is reachable.
        RunUntil(() => Log.Contains("InternetReachabilityVerifier.Status: NetVerified") || Log.Contains("InternetReachabilityVerifier.Status: Offline"));
    }

    [Fact]
    public void CubeAlertsOnTargetHitsOnlyTheFirstOneFirst()
    {
        GameObject cube = Scenes.Cube();
        Frames(1);
        // The cube hits the target twice and the floor once; only target hits are logged, giving
        // exactly two lines.
        PlayerLoop.Collide(cube, PlayerLoop.Find("Target"));
        Frames(1);
        PlayerLoop.Collide(cube, PlayerLoop.Find("Target"));
        PlayerLoop.Collide(cube, PlayerLoop.Find("Floor"));
        Assert.Equal(2, Log.Count);
        // The first hit reports the elapsed time to two decimals and is flagged as the first; the
        // second is not.
        Assert.Matches(@"hit the target in 0\.\d\d seconds\. First hit: True", Log[0]);
        Assert.EndsWith("First hit: False');", Log[1]);
    }

    [Fact]
    public void MetricaListenerFromServiceInitializerDropsEveryCall()
    {
        ServiceInitializer.Initialize();
        object reporter = typeof(ServiceInitializer).GetField("reporter", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (MethodInfo m in reporter.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            m.Invoke(reporter, m.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
        Assert.IsType<MetricaEventListener>(reporter);
        // The listener must swallow each call without logging anything.
        Assert.Empty(Log);
    }
}
