// Stand-in for CnControls, the on-screen joystick: its axes hand on to UnityEngine.Input.GetAxis,
// which the host sets.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => Input.GetAxis(axisName);
    }
}
