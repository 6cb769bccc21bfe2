/*
 * Names worker animation states, numbered implicitly from zero in declared order.
 */
using UnityEngine;

/// <summary>
/// Анимация рабочего
/// </summary>
public enum WorkerAnimation
{
    None,
    run,
    run_timber,
    swingaxe,
    hammer,
    pick,
    mail,
    stone,
    water,
    shovel,
    boards
}
