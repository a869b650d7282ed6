using System.Collections;

/// <summary>
/// A tank's health on its own scale of 100 points; at 0 it dies and is counted like any enemy.
/// </summary>
public class Tank_Health : EnemHealth
{
    public int TankHealth = 100;

    public IEnumerator TankDamage(int amount)
    {
        TankHealth -= amount;
        return Dies(TankHealth <= 0);
    }
}
