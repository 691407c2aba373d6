// Stands in for SpriteTextMesh, a text component of an asset-store package (not in the repository).
// The game only looks it up with GetComponent<SpriteTextMesh>() and uses no member of it.

public class SpriteTextMesh : UnityEngine.MonoBehaviour
{
}
