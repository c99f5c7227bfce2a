public enum eAttackLimb
{
    Hand,
    Foot
}
