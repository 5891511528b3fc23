// Stands in for the Unity engine's UNet networking, which no registry serves, in host mode only:
// no game server is rebuilt. A call of a [ClientRpc] or [Command] method runs it here, as a host
// runs it for its own client; isServer follows NetworkServer.active; Spawn gives network ids.
using System;

namespace UnityEngine.Networking {

	[AttributeUsage(AttributeTargets.Field)]
	public class SyncVarAttribute : Attribute {
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ClientRpcAttribute : Attribute {
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class CommandAttribute : Attribute {
	}

	public struct NetworkInstanceId {
		public uint Value { get; }

		public NetworkInstanceId(uint value) {
			Value = value;
		}

		public static bool operator ==(NetworkInstanceId a, NetworkInstanceId b) {
			return a.Value == b.Value;
		}

		public static bool operator !=(NetworkInstanceId a, NetworkInstanceId b) {
			return a.Value != b.Value;
		}

		public override bool Equals(object other) {
			return other is NetworkInstanceId && this == (NetworkInstanceId)other;
		}

		public override int GetHashCode() {
			return (int)Value;
		}

		public override string ToString() {
			return Value.ToString();
		}
	}

	public class NetworkBehaviour : MonoBehaviour {
		public bool isServer {
			get { return NetworkServer.active; }
		}

		public NetworkInstanceId netId {
			get { return new NetworkInstanceId(gameObject.netId); }
		}
	}

	public static class NetworkServer {
		static uint lastId;

		public static bool active { get; private set; }

		/// <summary>
		/// Starts the server side of a host; nothing listens on the port.
		/// </summary>
		public static bool Listen(int serverPort) {
			active = true;
			return true;
		}

		public static void Shutdown() {
			active = false;
		}

		public static void Spawn(GameObject obj) {
			if (obj.netId == 0) {
				obj.netId = ++lastId;
			}
		}

		public static void Destroy(GameObject obj) {
			Object.Destroy(obj);
		}
	}
}
