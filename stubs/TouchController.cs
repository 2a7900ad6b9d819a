// Stand-in for the touch controls asset: a component with nothing more.
using UnityEngine;

public class TouchController : Behaviour { }
