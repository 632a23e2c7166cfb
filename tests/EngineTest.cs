using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests: a fresh engine, empty PlayerPrefs and a data folder of the test run's own.
public abstract class EngineTest {
	static readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	protected EngineTest() {
		EngineHost.dataPath = dataPath;
		EngineHost.systemLanguage = SystemLanguage.English;
		Debug.quiet = true;
		EngineHost.Reset();
	}

	// An inactive scene object: add components and set their fields, then SetActive(true), as a scene
	// is loaded with its fields already set.
	protected static GameObject Inactive(string name, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}
}
