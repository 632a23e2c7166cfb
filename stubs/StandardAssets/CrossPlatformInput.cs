// A plain stand-in for Unity's Standard Assets cross-platform input (UnityStandardAssets.CrossPlatformInput):
// ClickGC imports the namespace and uses nothing from it, so it is empty.
namespace UnityStandardAssets.CrossPlatformInput {
	internal static class CrossPlatformInputNamespaceMarker {
	}
}
