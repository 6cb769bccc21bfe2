/// <summary>
/// Статус работы по готовности
/// </summary>
public enum JobStatus
{
    /// <summary>
    /// None is 0 and is the default value of any JobStatus field.
    /// </summary>
    None,                   //0 - нет
    Waiting,                //1 - ожидание
    WaitingOrderMultiClick, //2 - несколько кликов 
    Worker,                 //3 - работа
    WorkerMove,             //4 - работа+перемещение
    JobEnd                  //5 - конец работы
}
