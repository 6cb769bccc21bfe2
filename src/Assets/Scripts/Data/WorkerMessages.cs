/// <summary>
/// Сообщения рабочего, жалобы
/// </summary>
public enum WorkerMessages
{
    /// <summary>
    /// None is 0, the default, and means the worker has no complaint.
    /// </summary>
    None,
    NoGoods,
    NoWorker,
    NoPath
}
