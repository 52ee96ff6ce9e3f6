/*
 * Records the outcome of one test component as a serializable result: its status, duration,
 * message and stack trace. The result is identified by the game object's instance id or, for
 * dynamic tests, by the dynamic type name. Name and FullName read the game object's current name
 * and parent chain, so they follow renames in the hierarchy. Equality and hashing use the id
 * alone, while ordering sorts by name and then by instance id.
 */
using System;


using UnityEngine;

namespace UnityTest

{
	/// <summary>

	/// The Status of a test.

	/// </summary>

	[Serializable]

	public class TestResult : IResultIdentity, IComparable<TestResult>

	{
		public enum ResultStatus
		{
			Success,
			Failed,
			Timeout,
			NotRun,
			FailedException,
			Ignored
		}

		/// <summary>
		/// Starting at NotRun keeps Executed false until a run sets a status.
		/// </summary>
		public ResultStatus resultType = ResultStatus.NotRun;

		private GameObject go;

		private TestComponent testComponent;

		private string name;

		public double duration;

		public string messages;

		public string stacktrace;

		public string id;

		public bool dynamicTest;

		public TestComponent TestComponent;

		public TestResult(TestComponent component)
		{
			TestComponent = component;
			go = component.gameObject;
			id = go.GetInstanceID().ToString();
			dynamicTest = component.dynamic;
			if (go != null)
			{
				name = go.name;
			}
			// A dynamic test's id is its type name, so results for the same dynamic type hash
			// alike and compare equal.
			if (dynamicTest)
			{
				id = component.dynamicTypeName;
			}
		}

		public double Duration
		{
			get
			{
				return duration;
			}
		}

		public string FullName
		{
			get
			{
				string text = Name;
				if (go != null)
				{
					Transform parent;
					// Prepends each ancestor's name: a test under Group under Root yields
					// "Root.Group.Test".
					for (parent = go.transform.parent; parent != null; parent = parent.transform.parent)
					{
						text = parent.name + "." + text;
					}
				}
				return text;
			}
		}

		public string Message
		{
			get
			{
				return messages;
			}
		}

		public string StackTrace
		{
			get
			{
				return stacktrace;
			}
		}

		public bool Executed
		{
			get
			{
				return resultType != ResultStatus.NotRun;
			}
		}

		public string Name
		{
			get
			{
				// Refreshes the cached name while the object exists; once it is gone, the last
				// name seen is returned.
				if (go != null)
				{
					name = go.name;
				}
				return name;
			}
		}

		public bool IsSuccess
		{
			get
			{
				return resultType == ResultStatus.Success;
			}
		}

		public bool IsFailure
		{
			get
			{
				// NotRun and Ignored count as neither success nor failure.
				return resultType == ResultStatus.Failed || resultType == ResultStatus.Timeout || resultType == ResultStatus.FailedException;
			}
		}

		public bool IsIgnored
		{
			get
			{
				return resultType == ResultStatus.Ignored;
			}
		}

		public bool IsTimeout
		{
			get
			{
				return resultType == ResultStatus.Timeout;
			}
		}

		public string Id
		{
			get
			{
				return id;
			}
		}

		public OutcomeKind ResultState
		{
			get
			{
				// Timeout is reported as Cancelled and NotRun as Skipped.
				switch (resultType)
				{
					case ResultStatus.Success:
						return OutcomeKind.Success;
					case ResultStatus.Failed:
						return OutcomeKind.Failure;
					case ResultStatus.FailedException:
						return OutcomeKind.Error;
					case ResultStatus.Ignored:
						return OutcomeKind.Ignored;
					case ResultStatus.NotRun:
						return OutcomeKind.Skipped;
					case ResultStatus.Timeout:
						return OutcomeKind.Cancelled;
					default:
						throw new Exception();
				}
			}
		}

		public GameObject GameObject
		{
			get
			{
				return go;
			}
		}

		/// <summary>
		/// Only outcome fields are cleared; id, name and object stay, so the result keeps its
		/// identity.
		/// </summary>
		public void ResetToNotRun()
		{
			resultType = ResultStatus.NotRun;
			duration = 0.0;
			messages = string.Empty;
			stacktrace = string.Empty;
		}

		public void CopyFrom(TestResult result)
		{
			resultType = result.resultType;
			duration = result.duration;
			messages = result.messages;
			stacktrace = result.stacktrace;
		}

		public override int GetHashCode()
		{
			return id.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj is TestResult)
			{
				// Two results compare equal whenever their ids match.
				return id == ((TestResult)obj).id;
			}
			return base.Equals(obj);
		}

		public int CompareTo(TestResult other)
		{
			int num = Name.CompareTo(other.Name);
			// Equal names fall back to instance ids, giving a stable order among duplicates.
			if (num == 0)
			{
				num = go.GetInstanceID().CompareTo(other.go.GetInstanceID());
			}
			return num;
		}
	}

}
