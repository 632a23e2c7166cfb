// Stand-in for the SA.CrossPlatform plugin's App namespace: PurchaseDisabler, PROversionActivator and Counter
// import it and call nothing in it. An empty namespace does not reach another assembly, so it holds one
// internal placeholder.
namespace SA.CrossPlatform.App {
	static class Placeholder {
	}
}
