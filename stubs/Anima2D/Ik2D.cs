// Stand-in for the Anima2D package's Ik2D (served by no registry), written from src/Anima2D/IkGroup.cs's calls; no IK solver.
using UnityEngine;

namespace Anima2D
{
    public class Ik2D : MonoBehaviour
    {
        public void UpdateIK()
        {
        }
    }
}
