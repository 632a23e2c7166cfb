/*
 * On Awake, spawns the prefab that matches the saved level under the parent, then applies the
 * configured local position and rotation. Subclasses override DoAnythingElse to set up the new
 * object after it is placed.
 */
using UnityEngine;

public class ObjectInstantiator : MonoBehaviour
{
    public InstantiationProperties ancientPrefab;
    public InstantiationProperties medievalPrefab;
    public InstantiationProperties modernPrefab;
    
    public Transform parent;

    public bool hideAfterInstantiating;
    
	protected virtual void Awake ()
    {
		var p = AppInfo.GetLevel();

        InstantiationProperties pr = null;
		// Level 1 selects the ancient prefab, level 2 the medieval one and level 3 the modern one.
		// Any other level leaves pr null, and InstantiateObject then throws when it reads
		// prefab.prefab.
		switch (p) {
		  case 1:
		      pr = ancientPrefab;
		      break;
		  case 2:
		      pr = medievalPrefab;
		      break;
		  case 3:
		      pr = modernPrefab;
		      break;
		}

		InstantiateObject(pr);
    }

    protected virtual void InstantiateObject(InstantiationProperties prefab)
    {
        var obj = Instantiate(prefab.prefab, parent).transform;
        obj.localPosition = prefab.localPos;
        obj.localRotation = Quaternion.Euler(prefab.localAngles);
        
        // This deactivates the parent container rather than the spawned object, and DoAnythingElse
        // still runs afterward.
        if (hideAfterInstantiating) {
            obj.parent.gameObject.SetActive(false);
        }
        
        DoAnythingElse(obj.gameObject);
    }
    
    protected virtual void DoAnythingElse(GameObject obj)
    {
    }
}
