/// <summary>
/// Game constants.
/// </summary>
public static class Data
{
    /// <summary>
    /// What one charge of the magic stick or wand restores: 15 hp and 15 mana (HP_MP), shown with
    /// PARTICLE particles.
    /// </summary>
    public enum StickManaHealthRegen
    {
        HP_MP = 15,
        PARTICLE = 3
    }
}
