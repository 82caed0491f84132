namespace DALRONO.TORMEREX.Logging.DataDog
{
    /// <summary>
    /// Marks a payload that DataDogClient.PostAsync can send; the client routes it by its runtime type.
    /// </summary>
    public interface IDataDogObject
    {
    }
}
