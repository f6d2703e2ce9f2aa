using UnityEngine;

public delegate void StateChangeEvent( GAME_STATE state);

internal delegate void TestDelegate();
