/// <summary>
/// Plain fields with no behaviour: an item's name, ac, thac0, damage from damageMin to damageMax,
/// and flags for its kinds.
/// </summary>
public class itemclass
{
	public string name;
	public int ac;
	public int thac0;
	public int damageMin;
	public int damageMax;
	public bool spellbook;
	public bool symbol;
	public bool helmet;
	public bool shield;
	public bool armor;
	public bool cloak;
	public bool necklance;
	public bool ring;
	public bool weapon;
	public bool ranged;
}
