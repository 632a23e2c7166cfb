/*
 * Once the level's prefab is spawned, gives its AudioSource to the assigned media controller.
 */
using UnityEngine;

public class MediaInstantiator : ObjectInstantiator
{
    public BaseMediaController controller;
    
    protected override void DoAnythingElse(GameObject obj)
    {
        controller.audioSource = obj.GetComponent<AudioSource>();
    }
}
