// A plain stand-in for Unity's UnityEngine curve types (AnimationCurve, Keyframe).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A key of a curve: a value at a time.</summary>
	[Serializable]
	public struct Keyframe
	{
		float m_Time;
		float m_Value;

		public Keyframe(float time, float value)
		{
			m_Time = time;
			m_Value = value;
		}

		public float time { get { return m_Time; } set { m_Time = value; } }
		public float value { get { return m_Value; } set { m_Value = value; } }
	}

	/// <summary>
	/// A curve through keys in time order, evaluated by straight lines between them (Unity's tangents are
	/// not kept). Before the first key it holds the first value, after the last the last one; with no
	/// keys it gives 0.
	/// </summary>
	[Serializable]
	public class AnimationCurve
	{
		readonly List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve()
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		/// <summary>A copy of the keys in time order; setting replaces them all.</summary>
		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set
			{
				m_Keys.Clear();
				if (value != null)
					foreach (Keyframe k in value)
						AddKey(k);
			}
		}

		public int length { get { return m_Keys.Count; } }

		/// <summary>Adds a key in time order and returns its index, or -1 if a key already has that time.</summary>
		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < m_Keys.Count && m_Keys[i].time < key.time)
				i++;
			if (i < m_Keys.Count && m_Keys[i].time == key.time)
				return -1;
			m_Keys.Insert(i, key);
			return i;
		}

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }

		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0)
				return 0f;
			if (time <= m_Keys[0].time)
				return m_Keys[0].value;
			if (time >= m_Keys[n - 1].time)
				return m_Keys[n - 1].value;
			int i = 1;
			while (m_Keys[i].time < time)
				i++;
			Keyframe a = m_Keys[i - 1];
			Keyframe b = m_Keys[i];
			float t = (time - a.time) / (b.time - a.time);
			return a.value + (b.value - a.value) * t;
		}
	}
}
