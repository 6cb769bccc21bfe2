using UnityEngine;

/// <summary>
/// The trailing numbers equal the implicit values only while the members keep this order.
/// </summary>
public enum InfoType
{
    None,           //0 - нет
    PriceJob,       //1 - цена, рабочие
    NoGoods,        //2 - нет нич
    NoWorkers,      //3 - нет рабочих
    NoPath,         //4 - пути нема
    NoTrain,        //5 - поездов нема
    Simaphore,      //6 - семафор
    Office,         //7 - чем другим заняться
    Factory,        //8 - фабрика
    Watertower,     //9 - wateer
    Logging,        //10 - no trees
    PatOffice       //11 - чем заняться - почтовое отделение
}
