/*
 * The game's analytics events. Each method sends one event named after itself through
 * FlurryAgent, with its arguments as string parameters keyed by the argument names.
 */
using System.Collections.Generic;
using System.Globalization;
using Jalrinor.Cs;

public class FlurryLogger: Singleton<FlurryLogger> {
	/// <summary>
	/// Ints go through InvariantCulture, so the digits sent do not depend on the device culture;
	/// for example, 12345 is always sent as "12345" with no group separator.
	/// </summary>
	public void Achievement_Complete(int install_day, string name) {
		// A new dictionary is built on each call, and the key literals are all distinct, so Add
		// never throws for a duplicate key here.
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		// String arguments are stored exactly as passed, null or empty included; nothing in this
		// class checks, trims or shortens them.
		parameters.Add("name", name);
		FlurryAgent.Instance.logEvent("Achievement_Complete", parameters);
	}

	/// <summary>
	/// There are four parameters in a fixed order; a negative count keeps its sign, so -5 is sent
	/// as "-5".
	/// </summary>
	public void Bucks_Consume(string buy_type, int install_day, int mission_max, int count) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("buy_type", buy_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("count", count.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Bucks_Consume", parameters);
	}

	/// <summary>
	/// The caller's state string is the event's only parameter, passed through unchanged.
	/// </summary>
	public void Bucks_Open(string state) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("state", state);
		FlurryAgent.Instance.logEvent("Bucks_Open", parameters);
	}

	/// <summary>
	/// update_type is sent verbatim and count is formatted invariantly; the Golds_Out event has the
	/// same two keys.
	/// </summary>
	public void Bucks_Out(string update_type, int count) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("update_type", update_type);
		parameters.Add("count", count.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Bucks_Out", parameters);
	}

	/// <summary>
	/// price_dollars is a string and is not run through InvariantCulture, so its decimal mark and
	/// any currency sign are whatever the caller built.
	/// </summary>
	public void Bucks_Purchased(string open_type, int install_day, int mission_max, string price_dollars) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("open_type", open_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("price_dollars", price_dollars);
		FlurryAgent.Instance.logEvent("Bucks_Purchased", parameters);
	}

	/// <summary>
	/// item_id is sent as a string, with the same install_day and mission_max pair as the purchase
	/// and consume events.
	/// </summary>
	public void Buy_Package(string item_id, int install_day, int mission_max) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("item_id", item_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Buy_Package", parameters);
	}

	/// <summary>
	/// With no parameters, the one-argument logEvent overload is called and no dictionary is built.
	/// </summary>
	public void Change_name() {
		FlurryAgent.Instance.logEvent("Change_name");
	}

	/// <summary>
	/// The only parameter is item_id, stored as passed.
	/// </summary>
	public void Chest_Consume(string item_id) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("item_id", item_id);
		FlurryAgent.Instance.logEvent("Chest_Consume", parameters);
	}

	/// <summary>
	/// The only parameter is collection_id, stored as passed.
	/// </summary>
	public void Collection(string collection_id) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("collection_id", collection_id);
		FlurryAgent.Instance.logEvent("Collection", parameters);
	}

	/// <summary>
	/// day is formatted invariantly and sent whatever its value, zero or negative included.
	/// </summary>
	public void DailyBonus_Open(int day) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("day", day.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("DailyBonus_Open", parameters);
	}

	/// <summary>
	/// The only parameter is challenge_id, stored as passed.
	/// </summary>
	public void DailyChallenge(string challenge_id) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("challenge_id", challenge_id);
		FlurryAgent.Instance.logEvent("DailyChallenge", parameters);
	}

	/// <summary>
	/// weapon_id goes with install_day but not mission_max, unlike Weapon_Purchase.
	/// </summary>
	public void Download_Weapon(string weapon_id, int install_day) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("weapon_id", weapon_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Download_Weapon", parameters);
	}

	/// <summary>
	/// This uses the same four keys and order as Bucks_Consume, and only the event name differs, so
	/// both events carry the same fields.
	/// </summary>
	public void First_Bucks_Consume(string buy_type, int install_day, int mission_max, int count) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("buy_type", buy_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("count", count.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("First_Bucks_Consume", parameters);
	}

	/// <summary>
	/// This uses the same keys as Bucks_Purchased; price_dollars is again passed on as the caller's
	/// string.
	/// </summary>
	public void First_Bucks_Purchased(string open_type, int install_day, int mission_max, string price_dollars) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("open_type", open_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("price_dollars", price_dollars);
		FlurryAgent.Instance.logEvent("First_Bucks_Purchased", parameters);
	}

	/// <summary>
	/// This matches Golds_Consume key for key under its own event name.
	/// </summary>
	public void First_Golds_Consume(string buy_type, int install_day, int mission_max, int count) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("buy_type", buy_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("count", count.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("First_Golds_Consume", parameters);
	}

	/// <summary>
	/// This matches Golds_Purchased key for key, with price_dollars sent as a string.
	/// </summary>
	public void First_Golds_Purchased(string open_type, int install_day, int mission_max, string price_dollars) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("open_type", open_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("price_dollars", price_dollars);
		FlurryAgent.Instance.logEvent("First_Golds_Purchased", parameters);
	}

	/// <summary>
	/// This has the same shape as Bucks_Consume: buy_type, install_day, mission_max and count, with
	/// the ints formatted invariantly.
	/// </summary>
	public void Golds_Consume(string buy_type, int install_day, int mission_max, int count) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("buy_type", buy_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("count", count.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Golds_Consume", parameters);
	}

	/// <summary>
	/// This is built like Bucks_Open, with one state string.
	/// </summary>
	public void Golds_Open(string state) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("state", state);
		FlurryAgent.Instance.logEvent("Golds_Open", parameters);
	}

	/// <summary>
	/// This is built like Bucks_Out: update_type verbatim and count formatted invariantly.
	/// </summary>
	public void Golds_Out(string update_type, int count) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("update_type", update_type);
		parameters.Add("count", count.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Golds_Out", parameters);
	}

	/// <summary>
	/// This is built like Bucks_Purchased, and the price is not formatted here.
	/// </summary>
	public void Golds_Purchased(string open_type, int install_day, int mission_max, string price_dollars) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("open_type", open_type);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("price_dollars", price_dollars);
		FlurryAgent.Instance.logEvent("Golds_Purchased", parameters);
	}

	/// <summary>
	/// mission_id is a string and install_day an int; the four level events share this pair of
	/// keys.
	/// </summary>
	public void Level_Complete_First(string mission_id, int install_day) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("mission_id", mission_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Level_Complete_First", parameters);
	}

	/// <summary>
	/// This is the same two keys as Level_Complete_First.
	/// </summary>
	public void Level_Failed(string mission_id, int install_day) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("mission_id", mission_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Level_Failed", parameters);
	}

	/// <summary>
	/// This is the same two keys as Level_Complete_First.
	/// </summary>
	public void Level_Play_First(string mission_id, int install_day) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("mission_id", mission_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Level_Play_First", parameters);
	}

	/// <summary>
	/// This is the same two keys as Level_Complete_First.
	/// </summary>
	public void Level_Replay(string mission_id, int install_day) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("mission_id", mission_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("Level_Replay", parameters);
	}

	/// <summary>
	/// hours is the only parameter, formatted invariantly.
	/// </summary>
	public void LimitedOffer_Open(int hours) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("hours", hours.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("LimitedOffer_Open", parameters);
	}

	/// <summary>
	/// special_price is an int here and goes through InvariantCulture, unlike the string
	/// price_dollars of the purchase events.
	/// </summary>
	public void LimitedOffer_Purchase(int special_price, int hours, string weapon_id) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("special_price", special_price.ToString(CultureInfo.InvariantCulture));
		parameters.Add("hours", hours.ToString(CultureInfo.InvariantCulture));
		parameters.Add("weapon_id", weapon_id);
		FlurryAgent.Instance.logEvent("LimitedOffer_Purchase", parameters);
	}

	/// <summary>
	/// The only parameter is type, stored as passed.
	/// </summary>
	public void Lottery(string type) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("type", type);
		FlurryAgent.Instance.logEvent("Lottery", parameters);
	}

	/// <summary>
	/// The only parameter is product, stored as passed.
	/// </summary>
	public void Pay_Purchased(string product) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("product", product);
		FlurryAgent.Instance.logEvent("Pay_Purchased", parameters);
	}

	/// <summary>
	/// index is formatted invariantly, so 0 is sent as "0".
	/// </summary>
	public void PVP_Enemy_Level(int index) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("index", index.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("PVP_Enemy_Level", parameters);
	}

	/// <summary>
	/// This takes no parameters and uses the one-argument logEvent overload, like Change_name.
	/// </summary>
	public void PVP_Pressed() {
		FlurryAgent.Instance.logEvent("PVP_Pressed");
	}

	/// <summary>
	/// mission_max is the only parameter here.
	/// </summary>
	public void PVP_Start(int mission_max) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		FlurryAgent.Instance.logEvent("PVP_Start", parameters);
	}

	/// <summary>
	/// The two weapons go under separate keys; if both are the same id, the same value is stored
	/// twice, under different keys.
	/// </summary>
	public void PVP_Total(string player_weapon1, string player_weapon2, int mission_max, string result) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("player_weapon1", player_weapon1);
		parameters.Add("player_weapon2", player_weapon2);
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("result", result);
		FlurryAgent.Instance.logEvent("PVP_Total", parameters);
	}

	/// <summary>
	/// The tutorial string is passed through; Tutorial_start sends the same key.
	/// </summary>
	public void Tutorial_Complete(string tutorial) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("tutorial", tutorial);
		FlurryAgent.Instance.logEvent("Tutorial_Complete", parameters);
	}

	/// <summary>
	/// The event name literal is exactly "Tutorial_start" with a lower-case s, so it differs in
	/// case from "Tutorial_Complete".
	/// </summary>
	public void Tutorial_start(string tutorial) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("tutorial", tutorial);
		FlurryAgent.Instance.logEvent("Tutorial_start", parameters);
	}

	/// <summary>
	/// This has both weapon_id and item_id, each stored as passed, beside the two invariantly
	/// formatted ints.
	/// </summary>
	public void Weapon_Purchase(string weapon_id, int install_day, int mission_max, string item_id) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("weapon_id", weapon_id);
		parameters.Add("install_day", install_day.ToString(CultureInfo.InvariantCulture));
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("item_id", item_id);
		FlurryAgent.Instance.logEvent("Weapon_Purchase", parameters);
	}

	/// <summary>
	/// part and price_type are sent verbatim; mission_max is the only int and is formatted
	/// invariantly.
	/// </summary>
	public void Weapon_Upgrade(string weapon_id, string part, int mission_max, string price_type) {
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("weapon_id", weapon_id);
		parameters.Add("part", part);
		parameters.Add("mission_max", mission_max.ToString(CultureInfo.InvariantCulture));
		parameters.Add("price_type", price_type);
		FlurryAgent.Instance.logEvent("Weapon_Upgrade", parameters);
	}
}
