// Stand-in for the off-screen arrow asset: it keeps the targets that have an arrow, and draws none.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    public class OffScreenIndicator : MonoBehaviour
    {
        public readonly List<Transform> targets = new List<Transform>();

        public void AddIndicator(Transform target, int indicatorID)
        {
            if (!targets.Contains(target)) targets.Add(target);
        }

        public void RemoveIndicator(Transform target)
        {
            targets.Remove(target);
        }
    }
}
