// Stand-in for Unity's engine (UnityEngine): the Animator. A state plays for its length, then the
// default state begins again; the scene sets the lengths and the StateMachineBehaviours of the states,
// as an animator controller does in Unity. No pose is computed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public Avatar avatar;
		public bool applyRootMotion;
		public string defaultState = "New State";
		public Dictionary<string, float> lengths = new Dictionary<string, float>();
		public Dictionary<string, StateMachineBehaviour[]> behaviours = new Dictionary<string, StateMachineBehaviour[]>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<AvatarIKGoal, IKGoal> goals = new Dictionary<AvatarIKGoal, IKGoal>();
		string state;
		float stateTime;

		public string currentState => state ?? defaultState;

		/// <summary>
		/// Uses string.GetHashCode, which .NET may vary between runs, unlike Unity's hash, which is
		/// the same on each run.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();

		/// <summary>
		/// layerIndex is ignored and only nameHash is set, unlike Unity, which fills in the state's
		/// timing and other hashes for each layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + currentState) };

		/// <summary>Ends the current state and begins the named one; the state that plays already goes on.</summary>
		public void Play(string stateName)
		{
			if (stateName == currentState)
				return;
			Notify(false);
			state = stateName;
			stateTime = 0;
			Notify(true);
		}

		void Notify(bool enter)
		{
			if (!behaviours.TryGetValue(currentState, out StateMachineBehaviour[] list))
				return;
			AnimatorStateInfo info = GetCurrentAnimatorStateInfo(0);
			foreach (StateMachineBehaviour b in list)
				Engine.Call(b, enter ? "OnStateEnter" : "OnStateExit", () =>
				{
					if (enter)
						b.OnStateEnter(this, info, 0);
					else
						b.OnStateExit(this, info, 0);
				});
		}

		internal void Advance(float deltaTime)
		{
			stateTime += deltaTime;
			// A state with no length set ends after 1 second and goes back to the default state;
			// in Unity the controller's clips and transitions decide.
			if (currentState != defaultState && stateTime >= (lengths.TryGetValue(currentState, out float length) ? length : 1))
				Play(defaultState);
		}

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public void SetFloat(string name, float value) => floats[name] = value;

		/// <summary>Moves the parameter toward value, reaching it over dampTime.</summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(name);
			floats[name] = current + (value - current) * Mathf.Clamp01(dampTime > 0 ? deltaTime / dampTime : 1);
		}

		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => IK(goal).position = goalPosition;

		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => IK(goal).rotation = goalRotation;

		public void SetIKPositionWeight(AvatarIKGoal goal, float value) => IK(goal).positionWeight = value;

		public void SetIKRotationWeight(AvatarIKGoal goal, float value) => IK(goal).rotationWeight = value;

		public Vector3 GetIKPosition(AvatarIKGoal goal) => IK(goal).position;

		public float GetIKPositionWeight(AvatarIKGoal goal) => IK(goal).positionWeight;

		IKGoal IK(AvatarIKGoal goal) => goals.TryGetValue(goal, out IKGoal g) ? g : goals[goal] = new IKGoal();

		class IKGoal
		{
			public Vector3 position;
			public Quaternion rotation;
			public float positionWeight, rotationWeight;
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public enum AvatarIKGoal
	{
		LeftFoot,
		RightFoot,
		LeftHand,
		RightHand
	}

	public class Avatar : Object { }

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
