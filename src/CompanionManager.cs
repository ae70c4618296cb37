/*
 * Builds the game's fixed roster of companions when the manager is constructed, and keeps it in
 * the public companions list. Each companion gets its stats in an object initializer, then a
 * shared group of skill ids resolved through GameManager.instance.skillManager, sometimes one or
 * two extra single skills, and is ordered by skill level before it is appended. Because every
 * lookup goes through GameManager.instance, the manager can only be built once that instance and
 * its skillManager exist. Entries are appended in id order from 0 to 32, so each companion's id
 * equals its index in the list.
 */
using System.Collections.Generic;
public class CompanionManager {
  /// <summary>
  /// Filled by the constructor with 33 entries whose list position matches their id, so indexing by
  /// id works as long as nothing is inserted or removed ahead of an entry.
  /// </summary>
  public List<Companion> companions = new List<Companion>();

  public CompanionManager() {
    // Construction does all the work: the roster is complete when the constructor returns, and
    // every new manager builds its own separate set of Companion objects.
    CreateCompanions();
  }

  /// <summary>
  /// Every companion follows the same sequence: set stats, add the group skills, add any extra
  /// single skill, call OrderSkillsByLevel, then Add. OrderSkillsByLevel comes after the last
  /// AddSkill so the ordering covers the extra skill too; a skill added after that call is not
  /// covered by it.
  /// </summary>
  private void CreateCompanions() {
    // Each of these id groups is reused by more than one companion below, so editing an array
    // changes the skill ids of every companion built from it. Several groups list ids out of
    // ascending order (brokenTimeSkills has 1436 before 1399); ordering is left to
    // OrderSkillsByLevel.
    int[] chainsOfFateSkills = new int[] { 1100, 1122, 1154, 1176, 1197, 1219, 1240, 1261, 1513, 3002, 3102, 3105, 3109, 3113 };
    int[] brokenTimeSkills = new int[] { 1270, 1291, 1312, 1436, 1399, 1380, 3004, 3101, 3103, 3104, 3108 };
    int[] endlessTreadmillSkills = new int[] { 1350, 1292, 1273, 1454, 1437, 1109, 1131, 1184, 1518, 3002, 3101, 3105, 3106, 3107 };
    int[] glassCasketSkills = new int[] { 1230, 1273, 1315, 1395, 1458, 1111, 1133, 3102, 3103, 3107, 3113 };
    int[] dyingLightSkills = new int[] { 1120, 1101, 1154, 1194, 1241, 1282, 1323, 1364, 1513, 1514, 1515, 1516, 3101, 3104, 3107 };
    int[] fleetingGlimpseSkills = new int[] { 1370, 1432, 1453, 1104, 1155, 1196, 1217, 3002, 3004, 3005, 3007, 3008, 3009, 3011, 3100, 3102, 3105, 3109 };
    int[] edgeOfMadnessSkills = new int[] { 1250, 1332, 1353, 1395, 1458, 1109, 1130, 1162, 1203, 1224, 3006, 3103, 3105, 3108, 3110 };

    //===========
    //TapSkill
    //===========

    Companion trustram = new Companion() {
      id = 0,
      companionType = Companion.CompanionType.Clicker,
      baseCost = 5,
      baseDps = 0,
      level = 1,
      companionName = "Trustram the Butcher",
      iconPath = "m_05",
      requiredLevelToAppear = 1,
      baseGearSlots = 0
    };
    // Trustram is the only entry that sets companionType to Clicker, level 1,
    // requiredLevelToAppear 1 and baseGearSlots 0; every other companion leaves these at the
    // Companion defaults. CompanionUI shows tap damage instead of DPS for the Clicker type. Its
    // own id list already holds its extra skill 2001, so it needs no AddSkill call.
    int[] trustramSkills = new int[] { 2, 4, 6, 7, 8, 9, 2001, 1517, 1519, 3005, 3102, 3107, 3110 };
    // This is the first access to GameManager.instance.skillManager; if either is still null here,
    // construction fails with a NullReferenceException.
    trustram.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(trustramSkills));
    trustram.OrderSkillsByLevel();
    // Appended first, so index 0 holds id 0.
    companions.Add(trustram);

    // From here on each initializer sets only baseCost, baseDps, id, companionName and iconPath.
    // Both baseCost and baseDps rise strictly with id, cost going from 35 here to 1.12e39 at id
    // 32, values written as double literals far beyond the range of long.
    Companion merven = new Companion() {
      baseCost = 35,
      baseDps = 4,
      id = 1,
      companionName = "Merven",
      iconPath = "m_02",
    };
    merven.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(brokenTimeSkills));
    // Extra single-skill ids follow companion order for ids 1 to 8 (2002 to 2009), but later ones
    // do not: 2013 goes to Hamlyn, 2010 and 2011 to Manard, 2012 to Liaffan.
    merven.AddSkill(GameManager.instance.skillManager.GetSkillById(2002));
    merven.OrderSkillsByLevel();
    companions.Add(merven);

    Companion milicenta = new Companion() {
      baseCost = 240,
      baseDps = 20,
      id = 2,
      companionName = "Princess Milicenta",
      iconPath = "f_11",
    };
    milicenta.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(endlessTreadmillSkills));
    milicenta.AddSkill(GameManager.instance.skillManager.GetSkillById(2003));
    milicenta.OrderSkillsByLevel();
    companions.Add(milicenta);

    Companion guillelmus = new Companion() {
      baseCost = 980,
      baseDps = 70,
      id = 3,
      companionName = "Guillelmus the Colossus",
      iconPath = "m_04",
    };
    guillelmus.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(glassCasketSkills));
    guillelmus.AddSkill(GameManager.instance.skillManager.GetSkillById(2004));
    guillelmus.OrderSkillsByLevel();
    companions.Add(guillelmus);

    Companion conrad = new Companion() {
      baseCost = 4500,
      baseDps = 230,
      id = 4,
      companionName = "Archbishop Conrad",
      iconPath = "m_17",
    };
    conrad.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(dyingLightSkills));
    conrad.AddSkill(GameManager.instance.skillManager.GetSkillById(2005));
    conrad.OrderSkillsByLevel();
    companions.Add(conrad);

    Companion edwas = new Companion() {
      baseCost = 19999,
      baseDps = 950,
      id = 5,
      companionName = "Edwas",
      iconPath = "m_16",
    };
    edwas.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(fleetingGlimpseSkills));
    edwas.AddSkill(GameManager.instance.skillManager.GetSkillById(2006));
    edwas.OrderSkillsByLevel();
    companions.Add(edwas);

    Companion gualterius = new Companion() {
      baseCost = 1.2e5,
      baseDps = 4000,
      id = 6,
      companionName = "Gualterius",
      iconPath = "m_13",

    };
    gualterius.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(edgeOfMadnessSkills));
    gualterius.AddSkill(GameManager.instance.skillManager.GetSkillById(2007));
    gualterius.OrderSkillsByLevel();
    companions.Add(gualterius);

    Companion cristene = new Companion() {
      baseCost = 370000,
      baseDps = 11230,
      id = 7,
      companionName = "Cristene the Defender",
      iconPath = "f_02",
    };
    cristene.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(brokenTimeSkills));
    cristene.AddSkill(GameManager.instance.skillManager.GetSkillById(2008));
    cristene.OrderSkillsByLevel();
    companions.Add(cristene);

    Companion wrukaog = new Companion() {
      baseCost = 2.6e6,
      baseDps = 45000,
      id = 8,
      companionName = "Wrukaog",
      iconPath = "m_01",
    };
    wrukaog.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(glassCasketSkills));
    wrukaog.AddSkill(GameManager.instance.skillManager.GetSkillById(2009));
    wrukaog.OrderSkillsByLevel();
    companions.Add(wrukaog);

    Companion serill = new Companion() {
      baseCost = 1.45e7,
      baseDps = 1.711e5,
      id = 9,
      companionName = "Serill the Chaotic",
      iconPath = "m_32",
    };
    // Serill is the first companion with no extra single skill; after this only Hamlyn, Manard and
    // Liaffan get one.
    serill.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(edgeOfMadnessSkills));
    serill.OrderSkillsByLevel();
    companions.Add(serill);

    Companion willowdrop = new Companion() {
      baseCost = 1.12e8,
      baseDps = 7.25e5,
      id = 10,
      companionName = "Panna Willowdrop",
      iconPath = "f_08",
    };
    willowdrop.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(chainsOfFateSkills));
    willowdrop.OrderSkillsByLevel();
    companions.Add(willowdrop);

    Companion hamlyn = new Companion() {
      baseCost = 8.25e8,
      baseDps = 3.351e6,
      id = 11,
      companionName = "Hamlyn the Omen",
      iconPath = "m_25",
    };
    hamlyn.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(endlessTreadmillSkills));
    hamlyn.AddSkill(GameManager.instance.skillManager.GetSkillById(2013));
    hamlyn.OrderSkillsByLevel();
    companions.Add(hamlyn);

    Companion dracos = new Companion() {
      baseCost = 6.79e9,
      baseDps = 1.620e7,
      id = 12,
      companionName = "Dra'hol",
      iconPath = "m_20",
    };
    dracos.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(brokenTimeSkills));
    dracos.OrderSkillsByLevel();
    companions.Add(dracos);

    Companion skudana = new Companion() {
      baseCost = 5.34e10,
      baseDps = 6.25e7,
      id = 13,
      companionName = "Skudana",
      iconPath = "f_01",
    };
    skudana.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(edgeOfMadnessSkills));
    skudana.OrderSkillsByLevel();
    companions.Add(skudana);

    Companion hanstaer = new Companion() {
      baseCost = 4.66e11,
      baseDps = 4.444e8,
      id = 14,
      companionName = "Hanstaer Norberos",
      iconPath = "m_22",
    };
    hanstaer.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(fleetingGlimpseSkills));
    hanstaer.OrderSkillsByLevel();
    companions.Add(hanstaer);

    Companion drest = new Companion() {
      baseCost = 4.12e12,
      baseDps = 3.010e9,
      id = 15,
      companionName = "Drest the Bane",
      iconPath = "m_46",
    };
    drest.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(dyingLightSkills));
    drest.OrderSkillsByLevel();
    companions.Add(drest);

    Companion manard = new Companion() {
      baseCost = 3.55e13,
      baseDps = 2.120e10,
      id = 16,
      companionName = "Grand Duke Manard",
      iconPath = "m_23",
    };
    manard.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(endlessTreadmillSkills));
    // Manard is the only companion given two extra single skills.
    manard.AddSkill(GameManager.instance.skillManager.GetSkillById(2010));
    manard.AddSkill(GameManager.instance.skillManager.GetSkillById(2011));
    manard.OrderSkillsByLevel();
    companions.Add(manard);

    Companion hadwise = new Companion() {
      baseCost = 3.334e14,
      baseDps = 1.298e11,
      id = 17,
      companionName = "Hadwise the Dragonheart",
      iconPath = "m_19",
    };
    hadwise.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(chainsOfFateSkills));
    hadwise.OrderSkillsByLevel();
    companions.Add(hadwise);

    Companion liaffan = new Companion() {
      baseCost = 2.881e15,
      baseDps = 8.087e11,
      id = 18,
      companionName = "Liaffan The Gorgeous",
      iconPath = "f_17",
    };
    liaffan.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(brokenTimeSkills));
    liaffan.AddSkill(GameManager.instance.skillManager.GetSkillById(2012));
    liaffan.OrderSkillsByLevel();
    companions.Add(liaffan);

    Companion gardryn = new Companion() {
      baseCost = 2.321e16,
      baseDps = 5.122e12,
      id = 19,
      companionName = "Gardryn Elacan",
      iconPath = "m_30",
    };
    gardryn.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(glassCasketSkills));
    gardryn.OrderSkillsByLevel();
    companions.Add(gardryn);

    Companion reginmund = new Companion() {
      baseCost = 3.123e17,
      baseDps = 4.821e13,
      id = 20,
      companionName = "Reginmund, The Corporeal Keeper",
      iconPath = "m_26",
    };
    reginmund.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(edgeOfMadnessSkills));
    reginmund.OrderSkillsByLevel();
    companions.Add(reginmund);

    Companion dagger = new Companion() {
      baseCost = 9.118e18,
      baseDps = 1.012e15,
      id = 21,
      companionName = "The Dagger",
      iconPath = "m_10",
    };
    dagger.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(chainsOfFateSkills));
    dagger.OrderSkillsByLevel();
    companions.Add(dagger);

    Companion suselyn = new Companion() {
      baseCost = 3.699e20,
      baseDps = 3.021e16,
      id = 22,
      companionName = "Suselyn",
      iconPath = "f_03",
    };
    suselyn.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(edgeOfMadnessSkills));
    suselyn.OrderSkillsByLevel();
    companions.Add(suselyn);

    Companion alsandare = new Companion() {
      baseCost = 1.689e22,
      baseDps = 8.993e17,
      id = 23,
      companionName = "Alsandare, Secret Overseer",
      iconPath = "m_18",
    };
    alsandare.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(brokenTimeSkills));
    alsandare.OrderSkillsByLevel();
    companions.Add(alsandare);

    Companion helewis = new Companion() {
      baseCost = 4.11e24,
      baseDps = 2.237e20,
      id = 24,
      companionName = "Helewis the Devious",
      iconPath = "m_06",
    };
    helewis.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(fleetingGlimpseSkills));
    helewis.OrderSkillsByLevel();
    companions.Add(helewis);

    Companion buxton = new Companion() {
      baseCost = 2.021e27,
      baseDps = 7.229e22,
      id = 25,
      companionName = "Buxton 'Speechless' Bonney",
      iconPath = "m_27",
    };
    buxton.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(endlessTreadmillSkills));
    buxton.OrderSkillsByLevel();
    companions.Add(buxton);

    // Mammothroar, Ironcut and Spring Guardian are the only entries with an "mo_" icon path;
    // iconPath is the sprite name CompanionUI passes to atlasAvatars.GetSprite.
    Companion mammothroar = new Companion() {
      baseCost = 1.28e30,
      baseDps = 1.587e24,
      id = 26,
      companionName = "Mammothroar",
      iconPath = "mo_04",
    };
    mammothroar.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(dyingLightSkills));
    mammothroar.OrderSkillsByLevel();
    companions.Add(mammothroar);

    Companion ironcut = new Companion() {
      baseCost = 1.122e31,
      baseDps = 8.423e25,
      id = 27,
      companionName = "Ironcut",
      iconPath = "mo_37",
    };
    ironcut.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(glassCasketSkills));
    ironcut.OrderSkillsByLevel();
    companions.Add(ironcut);

    Companion springGuardian = new Companion() {
      baseCost = 1.12e33,
      baseDps = 6.887e27,
      id = 28,
      companionName = "Spring Guardian",
      iconPath = "mo_18",
    };
    springGuardian.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(chainsOfFateSkills));
    springGuardian.OrderSkillsByLevel();
    companions.Add(springGuardian);

    Companion eudeline = new Companion() {
      baseCost = 1.12e34,
      baseDps = 7.321e29,
      id = 29,
      companionName = "Eudeline the Pale",
      iconPath = "f_16",
    };
    eudeline.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(endlessTreadmillSkills));
    eudeline.OrderSkillsByLevel();
    companions.Add(eudeline);

    Companion aveline = new Companion() {
      baseCost = 1.12e35,
      baseDps = 2.223e31,
      id = 30,
      companionName = "Aveline the Shy",
      iconPath = "f_15",
    };
    aveline.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(edgeOfMadnessSkills));
    aveline.OrderSkillsByLevel();
    companions.Add(aveline);

    // For ids 30 to 32 both cost and baseDps grow a hundredfold per step, so the cost-to-DPS ratio
    // stays fixed: 1.12e35 / 2.223e31 is about 5038, and so are 1.12e37 / 2.223e33 and 1.12e39 /
    // 2.223e35.
    Companion esabel = new Companion() {
      baseCost = 1.12e37,
      baseDps = 2.223e33,
      id = 31,
      companionName = "Esabel the Little",
      iconPath = "f_14",
    };
    esabel.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(brokenTimeSkills));
    esabel.OrderSkillsByLevel();
    companions.Add(esabel);

    Companion edelina = new Companion() {
      baseCost = 1.12e39,
      baseDps = 2.223e35,
      id = 32,
      companionName = "Edelina the Loner",
      iconPath = "f_13",
    };
    edelina.AddMultipleSkill(GameManager.instance.skillManager.GetSkillsByIds(glassCasketSkills));
    edelina.OrderSkillsByLevel();
    // Last entry, id 32; the list now holds 33 companions.
    companions.Add(edelina);
  }
}
