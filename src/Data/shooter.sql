-- The shooter's game data: the schema of every table class in Jalrinor.Excel and the rows the
-- game starts with. On the first start SqliteOrmModel builds shooter.db under
-- Application.persistentDataPath from this file (ShooterGenerator reads it); later starts keep
-- that file, whose player-state columns (counts, locks, levels, flags) the game writes.
-- Booleans are the text 'True' or 'False'. Condition strings (win_trigger, lose_trigger,
-- TaskInfo.condition, gen_condition) use the syntax at the top of src/AbsYxExpression.cs.
-- Each statement is one or more lines ending with ';'.

-- Schema, one table per class, columns in the order ClassParser lists them.
CREATE TABLE AchievementInfo (id TEXT PRIMARY KEY, group_id TEXT, name TEXT, description TEXT, icon TEXT, gc_key TEXT, gc_value INTEGER, reward_id TEXT, reward_count INTEGER, isRewarded TEXT, isShowed TEXT);
CREATE TABLE AIInfo (ID TEXT PRIMARY KEY, MissionInfo_ID TEXT, character_id TEXT, group_id TEXT, spawn_id TEXT, gen_condition TEXT, ai_event TEXT, ai_action TEXT, tag TEXT, gen TEXT);
CREATE TABLE Bucks (id TEXT, price_dollars TEXT, count INTEGER, icon TEXT, adfree TEXT, price INTEGER);
CREATE TABLE CharacterInfo (ID TEXT PRIMARY KEY, name TEXT, type TEXT, level INTEGER, power INTEGER, hp INTEGER, atk INTEGER, rage REAL, exp INTEGER, money INTEGER, weapon1 TEXT, weapon2 TEXT, SkillInfo_ID_1 TEXT, SkillInfo_ID_2 TEXT, SkillInfo_ID_3 TEXT, mask_list TEXT, icon TEXT, path TEXT, download_url TEXT);
CREATE TABLE CollectionInfo (id TEXT PRIMARY KEY, item_id TEXT, item_count INTEGER, item_icon TEXT, collection_01 TEXT, collection_01_count INTEGER, collection_02 TEXT, collection_02_count INTEGER, collection_03 TEXT, collection_03_count INTEGER, collection_04 TEXT, collection_04_count INTEGER);
CREATE TABLE DailyChallengeInfo (id TEXT PRIMARY KEY, group_id INTEGER, name TEXT, description TEXT, icon TEXT, target_key TEXT, target_value INTEGER, target_type TEXT, reward_id TEXT, reward_count INTEGER, current_value INTEGER, init_value INTEGER, is_rewarded TEXT);
CREATE TABLE DailyRewardInfo (id TEXT PRIMARY KEY, name TEXT, description TEXT, icon TEXT, icon2 TEXT, reward_id TEXT, reward_count INTEGER);
CREATE TABLE DbInfo (key TEXT PRIMARY KEY, value TEXT);
CREATE TABLE Golds (id TEXT PRIMARY KEY, price_dollars TEXT, count INTEGER, icon TEXT, adfree TEXT);
CREATE TABLE ItemInfo (ID TEXT PRIMARY KEY, name TEXT, icon TEXT, count INTEGER, count_limit INTEGER, tips TEXT, price TEXT, price_count INTEGER);
CREATE TABLE Levelup (ID TEXT PRIMARY KEY, level INTEGER, exp INTEGER, hp INTEGER, energy INTEGER, type TEXT, count INTEGER);
CREATE TABLE MissionGroup (ID TEXT PRIMARY KEY, group_title TEXT, group_info TEXT, group_icon TEXT, group_size TEXT, mission_group TEXT, download_urls TEXT);
CREATE TABLE MissionInfo (ID TEXT PRIMARY KEY, is_locked TEXT, mission_group INTEGER, mission_code TEXT, name TEXT, energy_cost INTEGER, star_limit INTEGER, night_vision TEXT, machine_gun_power INTEGER, sniper_power INTEGER, mission_info TEXT, time REAL, win_settlement TEXT, win_trigger TEXT, lose_trigger TEXT, tasks TEXT, support TEXT, drop_level INTEGER, drop_item1 TEXT, drop_value1 REAL, drop_item2 TEXT, drop_value2 REAL, drop_item3 TEXT, drop_value3 REAL, type INTEGER, mission_scene TEXT, mission_lightmap TEXT, mission_static TEXT, mission_dynamic TEXT, mission_terrain TEXT, mission_blindage TEXT, pkg_name TEXT, isTried TEXT, isTask1Complete TEXT, isTask2Complete TEXT, isTask3Complete TEXT);
CREATE TABLE RewardInfo (ID TEXT PRIMARY KEY, name TEXT, key TEXT, ItemInfo_ID TEXT, value TEXT, sample INTEGER, weight INTEGER, min INTEGER, max INTEGER, quality TEXT);
CREATE TABLE SkillInfo (ID TEXT PRIMARY KEY, name TEXT, description TEXT, icon TEXT, tag TEXT, level INTEGER, weight INTEGER, num REAL);
CREATE TABLE TaskInfo (ID TEXT PRIMARY KEY, condition TEXT);
CREATE TABLE WeaponInfo (ID TEXT PRIMARY KEY, name TEXT, type INTEGER, icon_id TEXT, download_url TEXT, power_init INTEGER, power_up_percent REAL, limit_level INTEGER, limit_price_type TEXT, limit_price_count INTEGER, special_price INTEGER, special_price_tye TEXT, cart INTEGER, dmg_range REAL, dmg_list TEXT, dmg_extra_list TEXT, cri_list TEXT, rld_list TEXT, acc_list TEXT, up_time TEXT, up_price TEXT, up_price_type TEXT, up_option_price TEXT, up_option_price_type TEXT, quick_price TEXT, quick_price_type TEXT, dmgLevel INTEGER, criLevel INTEGER, rldLevel INTEGER, accLevel INTEGER, isSpecialSale TEXT, isSpecialSaled TEXT, limit_unlocked TEXT, isNewUnlock TEXT);

-- DbInfo: the data version.
INSERT INTO DbInfo VALUES ('version', '1');

-- ItemInfo (ID, name, icon, count, count_limit, tips, price, price_count): everything the player
-- holds; price names the ItemInfo paid and price_count how many.
INSERT INTO ItemInfo VALUES ('item01', 'Cash', 'UI/All0.money_02', 1000, 9999999, '', '', 0);
INSERT INTO ItemInfo VALUES ('item02', 'Gold', 'UI/All0.gold_02', 50, 9999999, '', '', 0);
INSERT INTO ItemInfo VALUES ('item03', 'Energy', 'UI/All0.power_02', 10, 10, '', 'item02', 5);
INSERT INTO ItemInfo VALUES ('free_roll', 'Free roll', 'UI/All0.roll_01', 1, 1, '', '', 0);
INSERT INTO ItemInfo VALUES ('gold_roll', 'Gold roll', 'UI/All0.roll_02', 0, 9999, '', 'item02', 10);
INSERT INTO ItemInfo VALUES ('extra_slot', 'Extra slot', 'UI/All0.slot_01', 0, 1, '', 'item02', 20);
INSERT INTO ItemInfo VALUES ('random_skill', 'Random skill', 'UI/All0.skill_random', 0, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('medal01', 'Medal', 'UI/All0.medal_01', 0, 9999999, '', '', 0);
INSERT INTO ItemInfo VALUES ('Chest_01', 'Chest_01', 'UI/All0.chest_01', 0, 9999, 'Chest_01_tips', 'item01', 500);
INSERT INTO ItemInfo VALUES ('Chest_02', 'Chest_02', 'UI/All0.chest_02', 0, 9999, 'Chest_02_tips', 'item02', 10);
INSERT INTO ItemInfo VALUES ('Chest_03', 'Chest_03', 'UI/All0.chest_03', 0, 9999, 'Chest_03_tips', 'item02', 30);
INSERT INTO ItemInfo VALUES ('Chest_04', 'Chest_04', 'UI/All0.chest_04', 0, 9999, 'Chest_04_tips', 'Fragment3', 10);
INSERT INTO ItemInfo VALUES ('Package_01', 'Package_01', 'UI/All0.package_01', 0, 9999, 'Package_01_tips', 'item02', 20);
INSERT INTO ItemInfo VALUES ('Package_02', 'Package_02', 'UI/All0.package_02', 0, 9999, 'Package_02_tips', 'item02', 50);
INSERT INTO ItemInfo VALUES ('Package_03', 'Package_03', 'UI/All0.package_03', 0, 9999, 'Package_03_tips', 'item02', 100);
INSERT INTO ItemInfo VALUES ('collection01', 'Collection roll 1', 'UI/All0.collection_01', 0, 9999, '', 'item02', 5);
INSERT INTO ItemInfo VALUES ('collection02', 'Collection roll 2', 'UI/All0.collection_02', 0, 9999, '', 'item02', 10);
INSERT INTO ItemInfo VALUES ('collection03', 'Collection roll 3', 'UI/All0.collection_03', 0, 9999, '', 'item02', 15);
INSERT INTO ItemInfo VALUES ('collection04', 'Collection roll 4', 'UI/All0.collection_04', 0, 9999, '', 'item02', 20);
INSERT INTO ItemInfo VALUES ('card_01', 'Card 1', 'UI/All0.card_01', 0, 99, '', '', 0);
INSERT INTO ItemInfo VALUES ('card_02', 'Card 2', 'UI/All0.card_02', 0, 99, '', '', 0);
INSERT INTO ItemInfo VALUES ('card_03', 'Card 3', 'UI/All0.card_03', 0, 99, '', '', 0);
INSERT INTO ItemInfo VALUES ('card_04', 'Card 4', 'UI/All0.card_04', 0, 99, '', '', 0);
INSERT INTO ItemInfo VALUES ('Fragment1', 'Fragment 1', 'UI/All0.fragment_01', 0, 9999, '', '', 0);
INSERT INTO ItemInfo VALUES ('Fragment2', 'Fragment 2', 'UI/All0.fragment_02', 0, 9999, '', '', 0);
INSERT INTO ItemInfo VALUES ('Fragment3', 'Fragment 3', 'UI/All0.fragment_03', 0, 9999, '', '', 0);
INSERT INTO ItemInfo VALUES ('Fragment4', 'Fragment 4', 'UI/All0.fragment_04', 0, 9999, '', '', 0);
INSERT INTO ItemInfo VALUES ('Fragment5', 'Fragment 5', 'UI/All0.fragment_05', 0, 9999, '', '', 0);
INSERT INTO ItemInfo VALUES ('Fragment6', 'Fragment 6', 'UI/All0.fragment_06', 0, 9999, '', '', 0);
INSERT INTO ItemInfo VALUES ('part_frag1', 'Part 1', 'UI/All0.part_01', 0, 9999, '', 'item02', 5);
INSERT INTO ItemInfo VALUES ('part_frag2', 'Part 2', 'UI/All0.part_02', 0, 9999, '', 'item02', 5);
INSERT INTO ItemInfo VALUES ('part_frag3', 'Part 3', 'UI/All0.part_03', 0, 9999, '', 'item02', 5);
INSERT INTO ItemInfo VALUES ('part_frag4', 'Part 4', 'UI/All0.part_04', 0, 9999, '', 'item02', 5);
INSERT INTO ItemInfo VALUES ('SkillInfo_01', 'SkillInfo_01', 'UI/All0.skill_01', 3, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('SkillInfo_02', 'SkillInfo_02', 'UI/All0.skill_02', 3, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('SkillInfo_03', 'SkillInfo_03', 'UI/All0.skill_03', 3, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('SkillInfo_04', 'SkillInfo_04', 'UI/All0.skill_04', 3, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('SkillInfo_05', 'SkillInfo_05', 'UI/All0.skill_05', 3, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('SkillInfo_06', 'SkillInfo_06', 'UI/All0.skill_06', 3, 99, '', 'item01', 100);
INSERT INTO ItemInfo VALUES ('WeaponInfo_01', 'M4', 'UI/weapons.WeaponInfo_01', 1, 1, '', 'item01', 0);
INSERT INTO ItemInfo VALUES ('WeaponInfo_02', 'AWP', 'UI/weapons.WeaponInfo_02', 1, 1, '', 'item01', 0);
INSERT INTO ItemInfo VALUES ('WeaponInfo_07', 'AK', 'UI/weapons.WeaponInfo_07', 0, 1, '', 'item01', 2000);
INSERT INTO ItemInfo VALUES ('WeaponInfo_09', 'SCAR', 'UI/weapons.WeaponInfo_09', 0, 1, '', 'item02', 50);
INSERT INTO ItemInfo VALUES ('WeaponInfo_13', 'M249', 'UI/weapons.WeaponInfo_13', 0, 1, '', 'Fragment1', 10);
INSERT INTO ItemInfo VALUES ('WeaponInfo_101', 'Vector', 'UI/weapons.WeaponInfo_101', 0, 1, '', 'Fragment3', 20);
INSERT INTO ItemInfo VALUES ('WeaponInfo_12', 'M24', 'UI/weapons.WeaponInfo_12', 0, 1, '', 'item01', 2000);
INSERT INTO ItemInfo VALUES ('WeaponInfo_102', 'SVD', 'UI/weapons.WeaponInfo_102', 0, 1, '', 'item02', 50);
INSERT INTO ItemInfo VALUES ('WeaponInfo_111', 'M82', 'UI/weapons.WeaponInfo_111', 0, 1, '', 'Fragment2', 10);
INSERT INTO ItemInfo VALUES ('WeaponInfo_202', 'AS50', 'UI/weapons.WeaponInfo_202', 0, 1, '', 'Fragment4', 20);

-- WeaponInfo: the per-level lists hold the value at level 0, 1, 2, 3 of each part; up_price_type
-- names the item each part (ATT, CRI, RLD, ACC) is upgraded with.
INSERT INTO WeaponInfo VALUES ('WeaponInfo_01', 'M4', 1, 'UI/weapons.WeaponInfo_01', '', 100, 0.1, 1, 'item02', 10, 20, 'item02', 30, 0.1, '10,12,14,16', '0,1,2,3', '5,7,9,11', '2.5,2.3,2.1,1.9', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'False');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_02', 'AWP', 2, 'UI/weapons.WeaponInfo_02', '', 100, 0.1, 1, 'item02', 10, 20, 'item02', 5, 0.1, '40,48,56,64', '0,1,2,3', '5,7,9,11', '3,2.8,2.6,2.4', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'False');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_07', 'AK', 1, 'UI/weapons.WeaponInfo_07', '', 150, 0.1, 3, 'item02', 30, 60, 'item02', 30, 0.1, '10,12,14,16', '0,1,2,3', '5,7,9,11', '2.5,2.3,2.1,1.9', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_09', 'SCAR', 1, 'UI/weapons.WeaponInfo_09', '', 200, 0.1, 5, 'item02', 50, 100, 'item02', 30, 0.1, '10,12,14,16', '0,1,2,3', '5,7,9,11', '2.5,2.3,2.1,1.9', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_13', 'M249', 1, 'UI/weapons.WeaponInfo_13', '', 250, 0.1, 8, 'item02', 80, 160, 'item02', 30, 0.1, '10,12,14,16', '0,1,2,3', '5,7,9,11', '2.5,2.3,2.1,1.9', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_101', 'Vector', 1, 'UI/weapons.WeaponInfo_101', '', 300, 0.1, 10, 'item02', 100, 200, 'item02', 30, 0.1, '10,12,14,16', '0,1,2,3', '5,7,9,11', '2.5,2.3,2.1,1.9', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_12', 'M24', 2, 'UI/weapons.WeaponInfo_12', '', 150, 0.1, 3, 'item02', 30, 60, 'item02', 5, 0.1, '40,48,56,64', '0,1,2,3', '5,7,9,11', '3,2.8,2.6,2.4', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_102', 'SVD', 2, 'UI/weapons.WeaponInfo_102', '', 200, 0.1, 5, 'item02', 50, 100, 'item02', 5, 0.1, '40,48,56,64', '0,1,2,3', '5,7,9,11', '3,2.8,2.6,2.4', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_111', 'M82', 2, 'UI/weapons.WeaponInfo_111', '', 250, 0.1, 8, 'item02', 80, 160, 'item02', 5, 0.1, '40,48,56,64', '0,1,2,3', '5,7,9,11', '3,2.8,2.6,2.4', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');
INSERT INTO WeaponInfo VALUES ('WeaponInfo_202', 'AS50', 2, 'UI/weapons.WeaponInfo_202', '', 300, 0.1, 10, 'item02', 100, 200, 'item02', 5, 0.1, '40,48,56,64', '0,1,2,3', '5,7,9,11', '3,2.8,2.6,2.4', '50,55,60,65', '0,60,300,900', '0,5,10,20', 'part_frag1,part_frag2,part_frag3,part_frag4', '0,10,20,40', 'item02', '0,2,5,10', 'item02', 0, 0, 0, 0, 'False', 'False', 'False', 'True');

-- SkillInfo: tag is what the skill does; the ItemInfo of the same ID is how many the player has.
INSERT INTO SkillInfo VALUES ('SkillInfo_01', 'Rpg', 'SkillInfo_01_description', 'UI/All0.skill_01', 'RpgSkill', 1, 30, 0.3);
INSERT INTO SkillInfo VALUES ('SkillInfo_02', 'Heal', 'SkillInfo_02_description', 'UI/All0.skill_02', 'HealSkill', 1, 30, 0.5);
INSERT INTO SkillInfo VALUES ('SkillInfo_03', 'Grenade', 'SkillInfo_03_description', 'UI/All0.skill_03', 'GrenadeSkill', 0, 30, 0.5);
INSERT INTO SkillInfo VALUES ('SkillInfo_04', 'Shield', 'SkillInfo_04_description', 'UI/All0.skill_04', 'Shield', 2, 20, 0.5);
INSERT INTO SkillInfo VALUES ('SkillInfo_05', 'Bullet time', 'SkillInfo_05_description', 'UI/All0.skill_05', 'BulletTime', 2, 20, 0.5);
INSERT INTO SkillInfo VALUES ('SkillInfo_06', 'Energy extra', 'SkillInfo_06_description', 'UI/All0.skill_06', 'EnergyExtra', 0, 10, 1.0);

-- TaskInfo: a mission's three stars, finished when the condition holds at the mission's end.
INSERT INTO TaskInfo VALUES ('TaskInfo_01', 'og_win');
INSERT INTO TaskInfo VALUES ('TaskInfo_02', 'og_hp_left >= 0.5');
INSERT INTO TaskInfo VALUES ('TaskInfo_03', 'og_head_shot >= 3');
INSERT INTO TaskInfo VALUES ('TaskInfo_28', 'og_win');
INSERT INTO TaskInfo VALUES ('TaskInfo_29', 'og_hp_left >= 0.5');
INSERT INTO TaskInfo VALUES ('TaskInfo_30', 'og_enemy_killed >= 5');

-- Levelup: exp is the step of each level, added up from the first row; energy is the energy
-- limit; type and count are the item a level-up pays.
INSERT INTO Levelup VALUES ('Levelup_01', 1, 100, 1000, 10, 'item02', 5);
INSERT INTO Levelup VALUES ('Levelup_02', 2, 200, 1100, 11, 'item02', 10);
INSERT INTO Levelup VALUES ('Levelup_03', 3, 300, 1200, 12, 'item02', 15);
INSERT INTO Levelup VALUES ('Levelup_04', 4, 400, 1300, 13, 'item02', 20);
INSERT INTO Levelup VALUES ('Levelup_05', 5, 500, 1400, 14, 'item02', 25);

-- CharacterInfo: the enemies the AIInfo rows spawn; a soldier uses the SkillInfo rows it names
-- (the soldier throws grenades and heals itself, the sniper fires the RPG).
INSERT INTO CharacterInfo VALUES ('CharacterInfo_01', 'Soldier', 'soldier', 1, 100, 100, 10, 0.5, 10, 20, 'WeaponInfo_01', '', 'SkillInfo_03', 'SkillInfo_02', '', '', 'UI/All0.enemy_01', 'Characters/Soldier_01', '');
INSERT INTO CharacterInfo VALUES ('CharacterInfo_02', 'Sniper', 'sniper', 1, 150, 80, 20, 0.5, 15, 30, 'WeaponInfo_02', '', 'SkillInfo_01', '', '', '', 'UI/All0.enemy_02', 'Characters/Sniper_01', '');
INSERT INTO CharacterInfo VALUES ('CharacterInfo_03', 'Hostage', 'hostage', 1, 0, 50, 0, 0.5, 0, 0, '', '', '', '', '', '', 'UI/All0.hostage_01', 'Characters/Hostage_01', '');
INSERT INTO CharacterInfo VALUES ('CharacterInfo_04', 'Carrier', 'carrier', 1, 200, 500, 20, 0.5, 30, 60, '', '', '', '', '', '', 'UI/All0.enemy_03', 'Characters/Carrier_01', '');

-- MissionInfo: the first row is open; a new group opens when the stars reach its star_limit.
-- A won mission opens the next one of its group. type: 1 soldier, 2 carrier, 3 sniper, 6 hostage,
-- 7 TNT. After 04 group 2 holds one mission of each other kind the game plays: the carrier, night
-- vision, and those whose tutorials the game starts by ID (07 sniper, 21 hostage, 41 TNT). A lose
-- trigger naming an event is met when tmp_event_trigger holds it: neither above nor below it.
INSERT INTO MissionInfo VALUES ('MissionInfo_01', 'False', 1, '1-1', 'MissionInfo_01', 2, 0, 'False', 100, 100, 'MissionInfo_01_info', 120.0, '', 'og_enemy_killed >= 3', 'false', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, 'card_01', 0.5, 'card_02', 0.5, '', 0.0, 1, 'Terrain_Cargo_2-Cargo_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_02', 'True', 1, '1-2', 'MissionInfo_02', 2, 0, 'False', 100, 100, 'MissionInfo_02_info', 120.0, '', 'og_enemy_killed >= 3', 'false', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, 'card_02', 0.5, 'card_03', 0.5, '', 0.0, 1, 'Terrain_Cargo_2-Cargo_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_03', 'True', 1, '1-3', 'MissionInfo_03', 2, 0, 'False', 100, 100, 'MissionInfo_03_info', 120.0, '', 'og_enemy_killed >= 3', 'false', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, 'card_03', 0.5, 'card_04', 0.5, '', 0.0, 1, 'Terrain_Cargo_2-Cargo_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_04', 'True', 2, '2-4', 'MissionInfo_04', 2, 3, 'False', 100, 100, 'MissionInfo_04_info', 120.0, '', 'og_enemy_killed >= 3', 'false', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, 'card_04', 0.5, 'card_01', 0.5, '', 0.0, 1, 'Terrain_City_2-City_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_05', 'True', 2, '2-5', 'MissionInfo_05', 2, 3, 'False', 100, 100, 'MissionInfo_05_info', 120.0, '', 'og_enemy_killed >= 1', '!(tmp_event_trigger > Disappear_failed || tmp_event_trigger < Disappear_failed)', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, '', 0.0, '', 0.0, '', 0.0, 2, 'Terrain_City_2-City_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_06', 'True', 2, '2-6', 'MissionInfo_06', 2, 3, 'True', 100, 100, 'MissionInfo_06_info', 120.0, '', 'og_enemy_killed >= 1', 'false', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, '', 0.0, '', 0.0, '', 0.0, 1, 'Terrain_Cargo_2-Cargo_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_07', 'True', 2, '2-7', 'MissionInfo_07', 2, 3, 'False', 100, 100, 'MissionInfo_07_info', 120.0, '', 'og_enemy_killed >= 1', 'false', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, '', 0.0, '', 0.0, '', 0.0, 3, 'Terrain_City_2-City_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_21', 'True', 2, '2-21', 'MissionInfo_21', 2, 3, 'False', 100, 100, 'MissionInfo_21_info', 120.0, '', 'og_enemy_killed >= 1', '!(tmp_event_trigger > Hostage || tmp_event_trigger < Hostage)', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, '', 0.0, '', 0.0, '', 0.0, 6, 'Terrain_Cargo_2-Cargo_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');
INSERT INTO MissionInfo VALUES ('MissionInfo_41', 'True', 2, '2-41', 'MissionInfo_41', 2, 3, 'False', 100, 100, 'MissionInfo_41_info', 120.0, '', 'og_enemy_killed >= 1', '!(tmp_event_trigger > TNT || tmp_event_trigger < TNT)', 'TaskInfo_01,TaskInfo_02,TaskInfo_03', '', 1, '', 0.0, '', 0.0, '', 0.0, 7, 'Terrain_City_2-City_1', '', '', '', '', '', '', 'False', 'False', 'False', 'False');

-- AIInfo: who each mission spawns (ai_event and ai_action are matched up by position; a carrier
-- acts on them: 'Disappear_failed' drives off, 'TNT' sets its bomb off, at the given second).
-- The duel (MissionInfo_Pvp, on any Terrain scene) spawns five at the point every scene holds.
INSERT INTO AIInfo VALUES ('AIInfo_01', 'MissionInfo_01', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_02', 'MissionInfo_02', 'CharacterInfo_02', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_03', 'MissionInfo_03', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_04', 'MissionInfo_04', 'CharacterInfo_02', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_05', 'MissionInfo_05', 'CharacterInfo_04', '1', 'Spawn_01', '', '60', 'Disappear_failed', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_06', 'MissionInfo_06', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_07', 'MissionInfo_07', 'CharacterInfo_02', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_21', 'MissionInfo_21', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_22', 'MissionInfo_21', 'CharacterInfo_03', '1', 'Spawn_02', '', '', '', 'Hostage', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_41', 'MissionInfo_41', 'CharacterInfo_04', '1', 'Spawn_01', '', '30', 'TNT', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_Pvp_01', 'MissionInfo_Pvp', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_Pvp_02', 'MissionInfo_Pvp', 'CharacterInfo_02', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_Pvp_03', 'MissionInfo_Pvp', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_Pvp_04', 'MissionInfo_Pvp', 'CharacterInfo_02', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');
INSERT INTO AIInfo VALUES ('AIInfo_Pvp_05', 'MissionInfo_Pvp', 'CharacterInfo_01', '1', 'Spawn_01', '', '0', 'Idle', '', 'False');

-- MissionGroup: groups whose scenes are downloaded; none, every group ships with the game.

-- RewardInfo: rows of one key are rolled together. The first row's sample says how: n > 0 draws
-- n with replacement, n < 0 draws -n without, 0 nothing; a draw pays Random.Range(min, max) of
-- ItemInfo_ID (max excluded). value is the icon shown.
INSERT INTO RewardInfo VALUES ('RewardInfo_001', 'Chest_01_1', 'Chest_01', 'item01', 'UI/All0.money_02', 1, 60, 100, 201, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_002', 'Chest_01_2', 'Chest_01', 'item02', 'UI/All0.gold_02', 0, 30, 5, 11, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_003', 'Chest_01_3', 'Chest_01', 'part_frag1', 'UI/All0.part_01', 0, 10, 1, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_004', 'Chest_02_1', 'Chest_02', 'item01', 'UI/All0.money_02', -2, 40, 200, 401, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_005', 'Chest_02_2', 'Chest_02', 'item02', 'UI/All0.gold_02', 0, 30, 10, 21, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_006', 'Chest_02_3', 'Chest_02', 'part_frag2', 'UI/All0.part_02', 0, 20, 1, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_007', 'Chest_02_4', 'Chest_02', 'Fragment1', 'UI/All0.fragment_01', 0, 10, 1, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_008', 'Chest_03_1', 'Chest_03', 'item01', 'UI/All0.money_02', 3, 40, 500, 1001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_009', 'Chest_03_2', 'Chest_03', 'item02', 'UI/All0.gold_02', 0, 30, 20, 41, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_010', 'Chest_03_3', 'Chest_03', 'part_frag3', 'UI/All0.part_03', 0, 20, 2, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_011', 'Chest_03_4', 'Chest_03', 'Fragment2', 'UI/All0.fragment_02', 0, 10, 2, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_012', 'Chest_04_1', 'Chest_04', 'item02', 'UI/All0.gold_02', -3, 40, 20, 41, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_013', 'Chest_04_2', 'Chest_04', 'part_frag4', 'UI/All0.part_04', 0, 30, 2, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_014', 'Chest_04_3', 'Chest_04', 'Fragment3', 'UI/All0.fragment_03', 0, 20, 2, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_015', 'Chest_04_4', 'Chest_04', 'Fragment4', 'UI/All0.fragment_04', 0, 10, 2, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_016', 'Package_01_1', 'Package_01', 'item01', 'UI/All0.money_02', -3, 1, 1000, 1001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_017', 'Package_01_2', 'Package_01', 'item02', 'UI/All0.gold_02', 0, 1, 20, 21, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_018', 'Package_01_3', 'Package_01', 'part_frag1', 'UI/All0.part_01', 0, 1, 2, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_019', 'Package_01_display_1', 'Package_01_display', 'item01', 'UI/All0.money_02', -3, 1, 1000, 1001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_020', 'Package_01_display_2', 'Package_01_display', 'item02', 'UI/All0.gold_02', 0, 1, 20, 21, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_021', 'Package_01_display_3', 'Package_01_display', 'part_frag1', 'UI/All0.part_01', 0, 1, 2, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_022', 'Package_02_1', 'Package_02', 'item01', 'UI/All0.money_02', -3, 1, 2000, 2001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_023', 'Package_02_2', 'Package_02', 'item02', 'UI/All0.gold_02', 0, 1, 40, 41, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_024', 'Package_02_3', 'Package_02', 'part_frag1', 'UI/All0.part_01', 0, 1, 4, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_025', 'Package_02_display_1', 'Package_02_display', 'item01', 'UI/All0.money_02', -3, 1, 2000, 2001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_026', 'Package_02_display_2', 'Package_02_display', 'item02', 'UI/All0.gold_02', 0, 1, 40, 41, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_027', 'Package_02_display_3', 'Package_02_display', 'part_frag1', 'UI/All0.part_01', 0, 1, 4, 5, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_028', 'Package_03_1', 'Package_03', 'item01', 'UI/All0.money_02', -3, 1, 3000, 3001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_029', 'Package_03_2', 'Package_03', 'item02', 'UI/All0.gold_02', 0, 1, 60, 61, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_030', 'Package_03_3', 'Package_03', 'part_frag1', 'UI/All0.part_01', 0, 1, 6, 7, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_031', 'Package_03_display_1', 'Package_03_display', 'item01', 'UI/All0.money_02', -3, 1, 3000, 3001, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_032', 'Package_03_display_2', 'Package_03_display', 'item02', 'UI/All0.gold_02', 0, 1, 60, 61, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_033', 'Package_03_display_3', 'Package_03_display', 'part_frag1', 'UI/All0.part_01', 0, 1, 6, 7, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_034', 'RewardKey_03_1', 'RewardKey_03', 'item01', 'UI/All0.money_02', 1, 50, 100, 301, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_035', 'RewardKey_03_2', 'RewardKey_03', 'item02', 'UI/All0.gold_02', 0, 30, 5, 16, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_036', 'RewardKey_03_3', 'RewardKey_03', 'Fragment1', 'UI/All0.fragment_01', 0, 10, 1, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_037', 'RewardKey_03_4', 'RewardKey_03', 'Fragment2', 'UI/All0.fragment_02', 0, 10, 1, 3, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_038', 'RewardKey_04_1', 'RewardKey_04', 'item01', 'UI/All0.money_02', 1, 60, 50, 151, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_039', 'RewardKey_04_2', 'RewardKey_04', 'item02', 'UI/All0.gold_02', 0, 30, 2, 6, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_040', 'RewardKey_04_3', 'RewardKey_04', 'Fragment1', 'UI/All0.fragment_01', 0, 10, 1, 2, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_041', 'RewardKey_05_1', 'RewardKey_05', 'item02', 'UI/All0.gold_02', 1, 50, 10, 21, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_042', 'RewardKey_05_2', 'RewardKey_05', 'Fragment1', 'UI/All0.fragment_01', 0, 25, 2, 4, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_043', 'RewardKey_05_3', 'RewardKey_05', 'Fragment2', 'UI/All0.fragment_02', 0, 25, 2, 4, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_044', 'PVP_01_1', 'PVP_01', 'Fragment3', 'UI/All0.fragment_03', 1, 1, 1, 2, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_045', 'PVP_01_2', 'PVP_01', 'Fragment4', 'UI/All0.fragment_04', 0, 1, 1, 2, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_046', 'PVP_02_1', 'PVP_02', 'Fragment5', 'UI/All0.fragment_05', 1, 1, 1, 2, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_047', 'PVP_02_2', 'PVP_02', 'Fragment6', 'UI/All0.fragment_06', 0, 1, 1, 2, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_048', 'PVP_03_1', 'PVP_03', 'medal01', 'UI/All0.medal_01', 1, 1, 1, 2, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_049', 'DailyReward_07_1', 'DailyReward_07', 'item02', 'UI/All0.gold_02', -2, 50, 20, 21, 'False');
INSERT INTO RewardInfo VALUES ('RewardInfo_050', 'DailyReward_07_2', 'DailyReward_07', 'Fragment1', 'UI/All0.fragment_01', 0, 30, 5, 6, 'True');
INSERT INTO RewardInfo VALUES ('RewardInfo_051', 'DailyReward_07_3', 'DailyReward_07', 'part_frag1', 'UI/All0.part_01', 0, 20, 5, 6, 'True');

-- DailyRewardInfo: one row per day of the seven-day login bonus; days 1-6 pay reward_count of
-- the item reward_id, day 7 rolls the RewardInfo key reward_id.
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_01', 'Day 1', 'DailyRewardInfo_01_description', 'UI/All0.money_02', '', 'item01', 500);
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_02', 'Day 2', 'DailyRewardInfo_02_description', 'UI/All0.gold_02', '', 'item02', 10);
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_03', 'Day 3', 'DailyRewardInfo_03_description', 'UI/All0.money_02', '', 'item01', 1500);
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_04', 'Day 4', 'DailyRewardInfo_04_description', 'UI/All0.gold_02', '', 'item02', 20);
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_05', 'Day 5', 'DailyRewardInfo_05_description', 'UI/All0.money_02', '', 'item01', 2500);
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_06', 'Day 6', 'DailyRewardInfo_06_description', 'UI/All0.gold_02', '', 'item02', 30);
INSERT INTO DailyRewardInfo VALUES ('DailyRewardInfo_07', 'Day 7', 'DailyRewardInfo_07_description', 'UI/All0.chest_03', '', 'DailyReward_07', 1);

-- DailyChallengeInfo: six a day are picked, one per group_id; target_key is an int key of
-- GameContext. max and abs count its value, relative what it grew by since the pick.
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_01', 1, 'Kill enemies', 'DailyChallengeInfo_01_description', 'UI/All0.challenge_01', 'st_enemy_killed_total', 20, 'relative', 'item01', 500, 0, 0, 'False');
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_02', 2, 'Collect stars', 'DailyChallengeInfo_02_description', 'UI/All0.challenge_02', 'st_star_count', 3, 'abs', 'item02', 5, 0, 0, 'False');
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_03', 3, 'Upgrade weapons', 'DailyChallengeInfo_03_description', 'UI/All0.challenge_03', 'st_weapon_upgrade', 2, 'relative', 'item01', 500, 0, 0, 'False');
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_04', 4, 'Spin the lottery', 'DailyChallengeInfo_04_description', 'UI/All0.challenge_04', 'st_lottery_spin', 1, 'relative', 'item02', 5, 0, 0, 'False');
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_05', 5, 'Open chests', 'DailyChallengeInfo_05_description', 'UI/All0.challenge_05', 'st_crate_open', 1, 'relative', 'item01', 500, 0, 0, 'False');
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_06', 6, 'Best combo', 'DailyChallengeInfo_06_description', 'UI/All0.challenge_06', 'st_combo_count_max', 10, 'max', 'item02', 5, 0, 0, 'False');
INSERT INTO DailyChallengeInfo VALUES ('DailyChallengeInfo_07', 1, 'Kill more enemies', 'DailyChallengeInfo_07_description', 'UI/All0.challenge_01', 'st_enemy_killed_total', 50, 'relative', 'item02', 10, 0, 0, 'False');

-- AchievementInfo: done when the int pref gc_key reaches gc_value; rows of a group are its stars.
INSERT INTO AchievementInfo VALUES ('AchievementInfo_01', 'kill', 'Killer I', 'AchievementInfo_01_description', 'UI/All0.achievement_01', 'st_enemy_killed_total', 10, 'item02', 5, 'False', 'False');
INSERT INTO AchievementInfo VALUES ('AchievementInfo_02', 'kill', 'Killer II', 'AchievementInfo_02_description', 'UI/All0.achievement_01', 'st_enemy_killed_total', 50, 'item02', 10, 'False', 'False');
INSERT INTO AchievementInfo VALUES ('AchievementInfo_03', 'kill', 'Killer III', 'AchievementInfo_03_description', 'UI/All0.achievement_01', 'st_enemy_killed_total', 100, 'item02', 20, 'False', 'False');
INSERT INTO AchievementInfo VALUES ('AchievementInfo_04', 'star', 'Star I', 'AchievementInfo_04_description', 'UI/All0.achievement_02', 'st_star_count', 3, 'item01', 1000, 'False', 'False');

-- CollectionInfo: four cards (with the counts needed) are exchanged for item_count of item_id, or
-- for item_count rolls of item_id when it is a RewardKey.
INSERT INTO CollectionInfo VALUES ('CollectionInfo_01', 'item02', 20, 'UI/All0.gold_02', 'card_01', 1, 'card_02', 1, 'card_03', 1, 'card_04', 1);
INSERT INTO CollectionInfo VALUES ('CollectionInfo_02', 'RewardKey_05', 1, 'UI/All0.collection_01', 'card_01', 2, 'card_02', 2, 'card_03', 2, 'card_04', 2);

-- Golds and Bucks: the shop's gold packs (paid in money) and cash packs (paid in the item id).
INSERT INTO Golds VALUES ('Golds_01', '1.99', 100, 'UI/All0.gold_01', 'False');
INSERT INTO Golds VALUES ('Golds_02', '4.99', 220, 'UI/All0.gold_02', 'False');
INSERT INTO Golds VALUES ('Golds_03', '9.99', 600, 'UI/All0.gold_03', 'False');
INSERT INTO Golds VALUES ('Golds_04', '19.99', 1300, 'UI/All0.gold_04', 'True');
INSERT INTO Golds VALUES ('Golds_05', '49.99', 2800, 'UI/All0.gold_05', 'True');
INSERT INTO Golds VALUES ('Golds_06', '99.99', 7500, 'UI/All0.gold_06', 'True');
INSERT INTO Bucks VALUES ('item02', '', 1000, 'UI/All0.money_01', 'False', 10);
INSERT INTO Bucks VALUES ('item02', '', 2200, 'UI/All0.money_02', 'False', 20);
INSERT INTO Bucks VALUES ('item02', '', 6000, 'UI/All0.money_03', 'False', 50);
INSERT INTO Bucks VALUES ('item02', '', 13000, 'UI/All0.money_04', 'False', 100);
INSERT INTO Bucks VALUES ('item02', '', 28000, 'UI/All0.money_05', 'False', 200);
INSERT INTO Bucks VALUES ('item02', '', 75000, 'UI/All0.money_06', 'False', 500);
