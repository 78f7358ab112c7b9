namespace SoldeVex.PriveBex.Data.Element
{
    /// <summary>
    /// Members get implicit values 0 to 3 in order, so default(ActionSave) is Insert.
    /// </summary>
    public enum ActionSave
    {
        Insert,
        Update,
        Delete,
        Delimit
    }
}
