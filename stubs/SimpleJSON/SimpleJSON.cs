// Stand-in for the SimpleJSON namespace: RewardVideoButtonControl imports it and calls nothing in it (the JSON
// classes are in AMUtils, JSON.cs). An empty namespace does not reach another assembly, so it holds one internal
// placeholder.
namespace SimpleJSON {
	static class Placeholder {
	}
}
