/*
 * Delegate signatures for game-state change and game-logic callbacks, plus a parameterless test
 * delegate.
 */
using UnityEngine;

public delegate void StateChangeEvent( GAME_STATE state);

public delegate void GameLogicFunction(RHGameLogic logic);

internal delegate void TestDelegate();
