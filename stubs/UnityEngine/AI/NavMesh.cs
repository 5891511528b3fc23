// Stands in for the Unity engine's navigation, which no registry serves: no navigation mesh is
// built, so a path is the straight line from the start to the target.
namespace UnityEngine.AI {

	public sealed class NavMeshPath {
		public Vector3[] corners = new Vector3[0];
	}

	public static class NavMesh {
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path) {
			path.corners = new Vector3[] { sourcePosition, targetPosition };
			return true;
		}
	}
}
