/// <summary>
/// Describes a shop item: price, type, four stat effects, remaining uses, a sold-out flag and a
/// release day. Use applies the effects through GameMain and reports whether the item is spent.
/// Released checks availability against GameMain.day, and GetRandomFood picks among a list's Food
/// entries.
/// </summary>
public class Item {
	public string name;
	public string description;
	public int price;
	public ItemType type;
	public int healthEffect;
	public int depressionEffect;
	public int courageEffect;
	public int hopeEffect;
	
	public int usesLeft;
	public bool soldOut;
	public int releaseDate;

	public Item (string name, string description, ItemType type, int health, int depression, int courage, int hope, int price) {
		this.name = name;
		this.description = description;
		this.price = price;
		this.type = type;
		this.healthEffect = health;
		this.depressionEffect = depression;
		this.courageEffect = courage;
		this.hopeEffect = hope;

		soldOut = false;
		usesLeft = 1;
		releaseDate = 0;
	}
	
	public Item (string name, string description, ItemType type, int health, int depression, int courage, int hope, int price, int uses) {
		this.name = name;
		this.description = description;
		this.price = price;
		this.type = type;
		this.healthEffect = health;
		this.depressionEffect = depression;
		this.courageEffect = courage;
		this.hopeEffect = hope;
		
		soldOut = false;
		usesLeft = uses;
		releaseDate = 0;
	}

	public Item (string name, string description, ItemType type, int health, int depression, int courage, int hope, int price, int uses, int releaseDate) {
		this.name = name;
		this.description = description;
		this.price = price;
		this.type = type;
		this.healthEffect = health;
		this.depressionEffect = depression;
		this.courageEffect = courage;
		this.hopeEffect = hope;
		
		soldOut = false;
		usesLeft = uses;
		this.releaseDate = releaseDate;
	}
	
	public Item (Item it) {
		name = it.name;
		description = it.description;
		price = it.price;
		type = it.type;
		this.healthEffect = it.healthEffect;
		this.depressionEffect = it.depressionEffect;
		this.courageEffect = it.courageEffect;
		this.hopeEffect = it.hopeEffect;
		
		// The copy takes the source's uses and release day but always starts not sold out.
		soldOut = false;
		usesLeft = it.usesLeft;
		releaseDate = it.releaseDate;
	}

	/// <summary>
	/// Returns one of the list's own Food instances, not a copy, chosen uniformly at random, or
	/// null when the list holds no Food.
	/// </summary>
	public static Item GetRandomFood (System.Collections.Generic.List<Item> items) {
		System.Collections.Generic.List<Item> foodItems = new System.Collections.Generic.List<Item>();
		foreach (Item i in items) {
			if (i.type == ItemType.Food) {
				foodItems.Add(i);
			}
		}
		if (foodItems.Count == 0) {
			return null;
		}
		int index = new System.Random().Next(foodItems.Count);
		return foodItems[index];
	}

	/// <summary>
	/// Uses are counted down before the effects apply. An item made with 2 uses returns false on
	/// the first call and true on the second, when usesLeft reaches 0.
	/// </summary>
	public bool Use () {
		usesLeft--;
		GameMain.Stat_UseItem(this);
		GameMain.gui.ItemFeedback(this);
		GameMain.ChangeHealth(healthEffect);
		// A negative depression effect is passed as its magnitude, so -5 calls LoseDepression(5),
		// and zero skips both calls. Health, courage and hope are passed signed even when zero.
		if (depressionEffect != 0) {
			if (depressionEffect > 0) {
				GameMain.GainDepression(depressionEffect);
				GameMain.gui.DepressionFeedback(depressionEffect);
			} else {
				GameMain.LoseDepression(-depressionEffect);
			}
		}
		GameMain.ChangeCourage(courageEffect);
		GameMain.ChangeHope(hopeEffect);
		if (usesLeft <= 0) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// The item is available from its release day on: with releaseDate 10 this is false on day 9
	/// and true on day 10.
	/// </summary>
	public bool Released () {
		if (GameMain.day < releaseDate) {
			return false;
		} else {
			return true;
		}
	}

	public enum ItemType {Food, Anime, Manga, Game};
}
