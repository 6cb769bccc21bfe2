/*
 * Lists the kinds of job. Members get implicit integer values from zero in declared order, so
 * inserting one shifts every later value.
 */
using UnityEngine;

/// <summary>
/// Работы
/// </summary>

//виды работ
public enum Jobs
{
    None,
    Trees,
    Simaphore,
    Office,
    Railroad,
    Mail,
    RailroadWeed,
    RailroadBridge,
    JobRiverWall,
    Stone,
    Sawmill,
    Quarry,
    Well,
    WaterPump,
    Sheriff,
    Watertower,
    Bizon,
    RailroadSand,
    Bridge2,
    Station,
    Logging,
    PostOffice,
    RiverWallBlock
}
