// Stand-in for the Anima2D package's Bone2D (served by no registry), written from src/Anima2D/Control.cs's calls.
using UnityEngine;

namespace Anima2D
{
    public class Bone2D : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
