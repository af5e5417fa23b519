namespace SendMessageProject.Classes
{
    /// <summary>
    /// A contact's kind as stored in Mahiat; the values match the [Type] codes of
    /// csCreateMessageFromFrame (0 آقای, 1 خانم, 2 شرکت).
    /// </summary>
    public enum en_mahiat
    {
        مرد,
        زن,
        شرکت
    }
}
