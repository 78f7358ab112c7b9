
namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// Every spelling the callers use is a member; the spellings of one operator share one value.
    /// </summary>
    public enum WhereClauseOperator
    {
        Equal = 0,
        NotEqual = 1,
        LessThan = 2,
        Lessthan = LessThan,
        Lesser = LessThan,
        LessThanEqual = 3,
        LessThanOrEqual = LessThanEqual,
        LessthanOrEqual = LessThanEqual,
        LesserOrEqual = LessThanEqual,
        LesserThanEqual = LessThanEqual,
        LessEqualThan = LessThanEqual,
        Lte = LessThanEqual,
        GreaterThan = 4,
        Greaterthan = GreaterThan,
        Greater = GreaterThan,
        Gt = GreaterThan,
        GreaterThanEqual = 5,
        GreaterThanOrEqual = GreaterThanEqual,
        GreaterthanOrEqual = GreaterThanEqual,
        GreaterOrEqual = GreaterThanEqual,
        GreatEqualThan = GreaterThanEqual,
        Gte = GreaterThanEqual,
        Like = 6
    }
}
