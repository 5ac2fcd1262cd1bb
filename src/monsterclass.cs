/// <summary>
/// Plain fields with no behaviour for a monster: its stats, minimum and maximum bounds for damage
/// and hp, and textureName.
/// </summary>
public class monsterclass
{
	public string name;
	public int level;
	public int ac;
	public int numberOfAttacks;
	public int thac0;
	public int damageMin;
	public int damageMax;
	public int hpMin;
	public int hpMax;
	public int xp;
	public int treasure;
	public int specialDefense;
	public int specialAttack;
	public int undeadLevel;
	public string textureName;
}
