/// <summary>
/// Звук
/// </summary>
public enum SoundBase
    {
        /// <summary>
        /// This is the only member, so its value is 0, which is also the default SoundBase value.
        /// </summary>
        Cash        //0 - монеты
    }
