using UnityEngine;
using UnityEngine.UI;


public class ABTest_SwitchManager{}
