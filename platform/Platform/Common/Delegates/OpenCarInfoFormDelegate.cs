namespace IS.GTNExpert.Platform.Common.Delegates
{
    /// <summary>Opens the card of the car with this id.</summary>
    public delegate void OpenCarInfoFormDelegate(long carId);
}
