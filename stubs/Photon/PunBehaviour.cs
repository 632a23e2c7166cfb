// Plain stand-in for PUN classic's Photon.MonoBehaviour and Photon.PunBehaviour: the callbacks the game
// overrides, reached by name like every other PUN callback (see PhotonNetwork).
namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour {
	}

	public class PunBehaviour : MonoBehaviour {
		public virtual void OnConnectedToMaster() {
		}

		public virtual void OnJoinedLobby() {
		}

		public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) {
		}

		public virtual void OnPhotonRandomJoinFailed() {
		}
	}
}
