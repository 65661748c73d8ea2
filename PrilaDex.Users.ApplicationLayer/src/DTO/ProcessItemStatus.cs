namespace PrilaDex.Users.ApplicationLayer.DTO
{
    /// <summary>
    /// One status line of the SID wizard: whether the step succeeded and the text shown for it.
    /// </summary>
    public class ProcessItemStatus
    {
        public bool IsSuccessful { get; set; }

        public string Message { get; set; }
    }
}
