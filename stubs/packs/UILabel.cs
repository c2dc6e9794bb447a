// Stand-in for the NGUI label: the type that OpenIABTest's pointsLabel names.
using UnityEngine;

public class UILabel : MonoBehaviour { }
