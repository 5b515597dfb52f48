/*
 * Declares two delegate types returning coroutine enumerators, one taking x, y and type integers.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using VLB;
public delegate IEnumerator clickHookUp(int x, int y, int type);

public delegate IEnumerator spellHookUp();
