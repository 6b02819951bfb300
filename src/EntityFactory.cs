/*
 * Builds game units and their visual parts from table data and asset bundles. Bundle and asset
 * names are derived from a unit's name and type: heroes use name-based strings, and all other
 * types look their names up in the Stats table. The CreateUnit* methods run a fixed pipeline. They
 * spawn a base object, add the Unit subclass chosen by type, attach the skin sprite, set values,
 * then add an animation vector, a skill manager and, for heroes, weapons. Helpers for weapons,
 * boss break parts and promotion effects reuse the same naming scheme.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensionMethods;
using System;

public static class EntityFactory
{
    #region Asset, Bundle
    /// <summary>
    /// Any type other than hero takes this path, including NPC, boss and turret units.
    /// </summary>
    public static string GetAssetNameMonster(eUnitName unitName)
    {
        return GameData.GetTable< DataTable.Stats >().GetMonsterResName(unitName);
    }

    public static string GetAssetNameHero(eUnitName unitName)
    {
        return unitName.ToString ();
    }

    /// <summary>
    /// Resolves the unit type from the name first, so the result matches the two-argument overload
    /// called with that type.
    /// </summary>
    public static string GetAssetName( eUnitName unitName )
    {
        var unitType = Unit.FindUnitType( unitName );
        return GetAssetName( unitType, unitName );
    }

    public static string GetAssetName(eUnitType unitType, eUnitName unitName)
    {
        return ( eUnitType.hero != unitType ) ? GetAssetNameMonster( unitName ) : GetAssetNameHero( unitName );
    }

    public static string GetBundleNameMonster( eUnitName unitName )
    {
        return GameData.GetTable< DataTable.Stats >().GetMonsterBundleName( unitName );
    }

    /// <summary>
    /// Produces "hero_" plus the enum name, so a hero named zarethan maps to bundle
    /// "hero_zarethan".
    /// </summary>
    public static string GetBundleNameHero(eUnitName unitName)
    {
        return string.Format("{0}_{1}", eUnitType.hero.ToString(),  unitName.ToString() );
    }

    public static string GetBundleName( eUnitType unitType, eUnitName unitName )
    {
        return ( eUnitType.hero != unitType ) ? GetBundleNameMonster( unitName ) : GetBundleNameHero( unitName );
    }

    public static string GetBundleName( eUnitName unitName )
    {
        return GetBundleName( Unit.FindUnitType( unitName ), unitName );
    }
    #endregion

    #region Event Resource
    /// <summary>
    /// Appends the animation name and "_evt" to the asset name, giving "{asset}_{ani}_evt".
    /// </summary>
    public static string GetEventResName( eUnitName unitName, eUnitAnimation ani )
    {
        return string.Format("{0}_{1}_evt", GetAssetName( unitName ), ani.ToString() );
    }
    #endregion
    
    #region Create Unit

    #region Monster

    /// <summary>
    /// After the shared base creation, attaches the animation vector and builds the monster skill
    /// manager with arguments 0 and true. SetAniVector receives null if the animation-vector asset
    /// could not be created.
    /// </summary>
    public static Unit CreateUnitMonster(DataTypes.UnitStatus status)
    {
        var unit = CreateUnit( status );

        var aniVector = AttatchAniVector( unit );
        unit._AniControl.SetAniVector( aniVector );
        unit.CreateMonsterSkillManagerAndStat( 0, true );

        return unit;
    }

    /// <summary>
    /// Maps escort table fields onto a status by casting its ints to the unit-name and promotion
    /// enums. Star index is fixed at 1 and weapon skin index at 0.
    /// </summary>
    public static Unit CreateUnitNPC(Model.Escort_Npc data)
    {
        var status = new DataTypes.UnitStatus();
        status._unitName = ( eUnitName )data.Escort_Npc_Idx;
        status._level = data.Escort_Npc_Lv;
        status._promotion = ( ePromotion )data.Escort_Npc_Grade;
        status._starIndex = 1;
        status._weaponSkinIndex = 0;

        return CreateUnitNPC( status );
    }

    /// <summary>
    /// The unit is built through the monster path first, and only afterwards is _UnitType
    /// overwritten with NPC. Any lookups done inside CreateUnitMonster therefore saw the earlier
    /// type.
    /// </summary>
    public static Unit CreateUnitNPC(DataTypes.UnitStatus status)
    {
        var unit = CreateUnitMonster( status );
        unit.SetupDebug( false );
        unit._UnitType = eUnitType.NPC;
        return unit;
    }

    /// <summary>
    /// Order matters here. The NPC is reparented under the main player's parent before its position
    /// is set to the player's position plus (-2, 1). Setup runs before StopAI, so the AI configured
    /// above ends up stopped.
    /// </summary>
    public static void SetupNPC(Unit npc, Model.Escort_Npc data, Unit mainPlayer)
    {
        npc.SetupClientAI( SingletonScene<UnitFactory.FSMCreator>.Instance._AdventureMode );
        var nonBattleType = GameData.GetTable< DataTable.EscortNPC >().GetAiNonBattleType( data );
        npc.SetAIStartMode( nonBattleType );
        npc.ChangeTeam( eTeamType.home, Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None );
        npc._HitBoxTag = "NPC";
        npc._Transform.parent = mainPlayer._Transform.parent;
        npc._Position = mainPlayer._Position + new Vector3( -2f, 1f );
        npc.Setup();
        npc.StopAI();
        npc._AniControl.SetOrderInLayer( ConstValues.GraphicOrderInLayer._npc, false );
    }

    #endregion

    #region Hero Player

    /// <summary>
    /// Same pipeline as the monster path, but with the player skill manager built from
    /// _heroInfoData, weapons attached from the status, and damage colour initialised last.
    /// </summary>
    public static Unit CreateUnitPlayer(DataTypes.UnitStatus status)
    {
        var unit = CreateUnit( status );

        var aniVector = AttatchAniVector( unit );
        unit._AniControl.SetAniVector( aniVector );
        unit.CreatePlayerSkillManagerAndStat( status._heroInfoData, true );
        SetWeapon( status, unit );
        unit.InitDamageColor();
        return unit;
    }

    #endregion

    #region Base

    /// <summary>
    /// Shared by the battle creation paths: spawns the sprite-backed unit, prepares it for battle
    /// and assigns the default team for the table's unit type. The result is re-fetched through
    /// GetComponent&lt;Unit&gt; on the unit's GameObject.
    /// </summary>
    private static Unit CreateUnit(DataTypes.UnitStatus status)
    {
        eUnitType unitType;
        var unit = CreateUnitSprite( status, out unitType );

        unit.InitForBattle();
        unit.SetupDefaultTeam( unitType );

        return unit.gameObject.GetComponent< Unit >();
    }

    /// <summary>
    /// Builds a display-only hero. It uses InitForNormal instead of InitForBattle, and the attached
    /// animation vector is not passed to SetAniVector. The unit is scaled immediately, passive
    /// skill effects are applied, and the bare GameObject is returned.
    /// </summary>
    public static GameObject CreateUIUnitPlayer(QueryForm.HeroInfoData infoData, float scaleSize)
    {
        var status = new DataTypes.UnitStatus( infoData );
        
        eUnitType unitType;
        var unit = CreateUnitSprite( status, out unitType );

        AttatchAniVector( unit );

        unit.InitForNormal();
        unit.CreatePlayerSkillManagerAndStat( status._heroInfoData, true );
        SetWeapon( status, unit );
        unit.SetupDefaultTeam( unitType );
        unit.Setup();
        unit.SetupJumpInfoHero();

        unit.SetScaleImmediate( scaleSize );
        unit._SkillManager.ApplyPassiveSkillEffective();

        return unit.gameObject;
    }
    #endregion

    #endregion

    #region Component

    #region Ani Vector

    /// <summary>
    /// Derives bundle and asset names from the unit's current name and type and parents the result
    /// under _UnitGraphic.
    /// </summary>
    public static UnitAnimationVector AttatchAniVector( Unit unit )
    {
        var unitName = unit._UnitName;
        var unitType = unit._UnitType;

        var bundleName = GetBundleName( unitType, unitName );
        var assetName = GetAssetName( unitType, unitName );

        return AttatchAniVector( bundleName, assetName, unit._UnitGraphic );
    }

    /// <summary>
    /// Returns null when the prefab cannot be created. It can also return null if the created
    /// object lacks a UnitAnimationVector component.
    /// </summary>
    public static UnitAnimationVector AttatchAniVector( string bundleName, string assetName, Transform parent )
    {
        var obj = CreateAniVector( bundleName, assetName );

        if( null == obj )
        {
            return null;
        }

        obj.transform.parent = parent;

        return obj.GetComponent< UnitAnimationVector >();
    }
    #endregion

    #region Call Resources.Load for Unit Components

    /// <summary>
    /// The object name is the animation-vector prefix joined to the asset name with "_".
    /// </summary>
    static GameObject CreateAniVector( string bundleName, string assetName )
    {
        var objectName = string.Format("{0}_{1}", ConstValues.ObjectName._nameAnimationVectorObj, assetName);
        return ResourceManager.CreateGameObject(bundleName, objectName, true);
    }

    #endregion
    /// <summary>
    /// Reads the unit's Stats row and reports its unit type through the out parameter. The row's
    /// Unit_Idx, not the status name, picks the component subclass. That type must be one the
    /// AddComponent switch handles, because a null result is dereferenced immediately.
    /// </summary>
    static Unit CreateUnitSprite( DataTypes.UnitStatus unitStatus, out eUnitType unitType )
    {
        var unitData = GameData.GetTable< DataTable.Stats >().GetData( unitStatus._unitName );
        unitType = unitData.UnitType;

        var unit = CreateUnitGameObject( unitStatus._unitName );
        var unitClass = AddComponent( unitData.UnitType, unitData.Unit_Idx, unit);

        var obj = CreateAndAttachSprite( unitStatus._unitName, unitClass.gameObject, unitStatus._starIndex );
        unitClass._SpriteTranform = obj.transform;

        unitClass.SetValues( unitData.UnitType, unitStatus, unitData.Role_Idx, unitData.Element );

        return unitClass;
    }

    /// <summary>
    /// Spawns the generic unit prefab and renames it to the enum name, so the hierarchy shows the
    /// unit rather than a clone name.
    /// </summary>
    static GameObject CreateUnitGameObject( eUnitName unitName )
    {
        var obj = ResourceManager.CreateGameObject_Unit( true );
        obj.name = unitName.ToString();
        return obj;
    }

    /// <summary>
    /// Chooses the Unit subclass by type, with name-based special cases for zarethan,
    /// silvia_icewall and bosses. Unhandled types return null without adding anything. Otherwise it
    /// returns whichever Unit component is now on the object.
    /// </summary>
    public static Unit AddComponent(eUnitType unitType, eUnitName name, GameObject unit)
    {
        switch( unitType )
        {
            case eUnitType.hero:
                if ( name == eUnitName.zarethan )
                {
                    unit.AddComponent< UnitPlayerZarethan >();
                }
                else
                {
                    unit.AddComponent< UnitPlayer >();
                }
                break;

            case eUnitType.mob:
            case eUnitType.elite:
            case eUnitType.NPC:
            case eUnitType.disturb:
                if ( name == eUnitName.silvia_icewall )
                {
                    unit.AddComponent< IceWall >();
                }
                else
                {
                    unit.AddComponent< Monster >();
                }
                break;

            case eUnitType.topturret :
            case eUnitType.bottomturret :
                unit.AddComponent<DefenceTower> ();
                break;

            case eUnitType.guardian :
                unit.AddComponent< Guardian >();
                break;

            case eUnitType.minion :
            case eUnitType.buff_monster :
                unit.AddComponent< Minion >();
                break;

            case eUnitType.boss:
                AddComponentForBoss( name, unit );
                break;

            case eUnitType.Destroy_Mob:
                unit.AddComponent< BossDestroyer >();
                break;
                
            default :
                return null;
        }

        return unit.GetComponent< Unit >();
    }

    /// <summary>
    /// Only dark_knight1 and gold_knight1 get BossKnight; every other boss gets BossMonster.
    /// </summary>
    private static void AddComponentForBoss(eUnitName name, GameObject unit)
    {
        if ( eUnitName.dark_knight1 == name || eUnitName.gold_knight1 == name )
        {
            unit.AddComponent< BossKnight >();
        }
        else
        {
            unit.AddComponent<BossMonster>();
        }
    }

    #region Sprite

    /// <summary>
    /// Loads the skin prefab for the given star index and places it under the target's graphic
    /// child at zero local offset, tagged as a unit sprite. If the skin contains a "grade_socket"
    /// child, it is deactivated. The object is renamed to the enum name.
    /// </summary>
    public static GameObject CreateAndAttachSprite(eUnitName unitName, GameObject target, int starIdx = 0)
    {
        var spriteSocket = target.transform.Find( ConstValues.ObjectName._nameGraphic );

        var unitType = Unit.FindUnitType( unitName );
        var bundleName = GetBundleName( unitType, unitName ) ;

        var unitResName = GetUnitResName( unitName, starIdx );

        var obj = ResourceManager.CreateGameObject(bundleName, unitResName, true);
		obj.transform.parent = spriteSocket;
        obj.tag = ConstValues.Tags._unitsprite;
        obj.transform.localPosition = Vector3.zero;

        // hide
        var objGradeSocket = ExtensionMethods.GameObjectEx.FindChild(obj, "grade_socket");
        if ( null != objGradeSocket )
        {
            objGradeSocket.SetActive( false );
        }

        obj.name = unitName.ToString();
        
        return obj;
    }
    
    static string GetUnitResName( eUnitName unitName, int starIdx )
    {
        var unitType = Unit.FindUnitType( unitName );
        return GetUnitResName( unitType, unitName, starIdx );
    }

    /// <summary>
    /// Hero skins are the name plus the star grade's Hero_Skin_Type in two digits, lowercased. For
    /// example, zarethan with skin type 3 gives "zarethan03". Other types take the Stats skin name,
    /// lowercased. The star grade row is read for every type, even when it is unused.
    /// </summary>
    public static string GetUnitResName(eUnitType unitType, eUnitName unitName, int starIdx)
    {
        string resource;

        var starInfo = GameData.GetTable< DataTable.StarGrade >().GetData( starIdx );

        if ( eUnitType.hero == unitType )
        {
            resource = string.Format("{0}{1:d2}", unitName, starInfo.Hero_Skin_Type );
        }
        else
        {
            resource = GameData.GetTable< DataTable.Stats >().GetMonsterSkinName( unitName );
        }

        resource = resource.ToLower();

        return resource;
    }

    /// <summary>
    /// Loads the "{skin}_{boss break suffix}" object from the unit's bundle and strips Unity's
    /// clone suffix from its name before parenting it.
    /// </summary>
    public static void CreateBodyDestruction(eUnitType unitType, eUnitName unitName, int starIdx, Transform parent)
    {
        var bundleName = GetBundleName( unitType, unitName ) ;
        var unitResName = GetUnitResName( unitName, starIdx );
        var objName = string.Format("{0}_{1}", unitResName, ConstValues.ObjectName._nameBossBreak);
        var obj = ResourceManager.CreateGameObject(bundleName, objName, true);
        obj.name = obj.name.Replace(ConstValues.Normal._objUnityClone, string.Empty);
        obj.transform.parent = parent;
    }
    
    /// <summary>
    /// Loads "{skin}_armor_break" and returns null if it is missing. After parenting, the world
    /// position is set to zero and the object starts inactive, so the caller decides when to show
    /// it.
    /// </summary>
    public static GameObject CreateBodyDestructionEffect(eUnitType unitType, eUnitName unitName, int starIdx, Transform parent)
    {
        var bundleName = GetBundleName( unitType, unitName ) ;
        var unitResName = GetUnitResName( unitName, starIdx );
        var objName = string.Format("{0}_{1}", unitResName, eArmorBreakAnimation.armor_break.ToString() );
        var obj = ResourceManager.CreateGameObject(bundleName, objName, true);

        if( null == obj )
        {
            return null;
        }

        obj.name = obj.name.Replace(ConstValues.Normal._objUnityClone, string.Empty);
        obj.transform.parent = parent;
        obj.transform.position = Vector3.zero;
        obj.SetActive( false );

        return obj;
    }

    #endregion

    #endregion
    
    #region Weapon
    
    /// <summary>
    /// The weapon dictionary must be assigned before InitWeaponAndFlip runs, because it is set on
    /// the unit first.
    /// </summary>
    public static void SetWeapon( DataTypes.UnitStatus status, Unit unit )
    {
        var skinInfo = GameData.GetTable< DataTable.Weapon_Skin_Table >().GetSkinInfo( status._weaponSkinIndex );

        unit._WeaponDic = CreateWeapon( status._unitName, unit.gameObject, skinInfo );
        unit.InitWeaponAndFlip();
    }

    /// <summary>
    /// Returns an empty dictionary when there are no weapon infos. Entries whose attach point or
    /// prefab is missing are skipped, so the result can hold fewer weapons than the list.
    /// </summary>
    public static Dictionary< EnumWeaponType, GameObject > CreateWeapon(
        eUnitName unitName,
        GameObject goAttach, 
        Model.Weapon_Skin_Table skinInfo )
    {
        var weapons = new Dictionary< EnumWeaponType, GameObject >();

        var list = GetWeaponInfos( unitName, skinInfo );

        if( list == null )
        {
            return weapons;
        }

        list.ForEach( o => 
        { 
            var weapon = CreateAndAttachWeapon( goAttach.transform, o._attachName, o._weaponName, o._bundleName );
            
            if( null != weapon )
            {
                weapons.Add( o._weaponType, weapon );
            }
        });

        return weapons;
    }
    
    /// <summary>
    /// One weapon candidate: the bundle and asset to load, the child to attach to, and the slot
    /// type.
    /// </summary>
    public class WeaponData
    {
        public string _bundleName;
        public string _weaponName;
        public EnumWeaponType _weaponType;
        public string _attachName;
    }

    /// <summary>
    /// A null skin falls back to the unit's default skin. Slots 0 to 2 are probed, and a slot is
    /// listed only if "{Weapon_Resource}_{c}" exists in the bundle, so at most three entries are
    /// returned. The slot index itself becomes the EnumWeaponType, and the attach child is
    /// "weapon_{c}".
    /// </summary>
    public static List<WeaponData> GetWeaponInfos( eUnitName unitName, Model.Weapon_Skin_Table skinInfo )
    {
        var list = new List<WeaponData>();

        if ( skinInfo == null )
        {
            skinInfo = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetDefaultSkinInfo(unitName);
        }

		var weaponBundleName = skinInfo.Weapon_AssetBundle;

		for ( int i = 0; i < 3; ++i )
		{
            var c = BLUtils.IntToChar( i );
			var weaponAssetName = string.Format("{0}_{1}", skinInfo.Weapon_Resource, c );

            if( false == ResourceManager.IsExist( weaponBundleName, weaponAssetName ) )
            {
                continue;
            }

			var attachName = string.Format("weapon_{0}", c );

            list.Add( new WeaponData()
            {
                _bundleName = weaponBundleName,
                _weaponName = weaponAssetName,
                _attachName = attachName,
                _weaponType = ( EnumWeaponType ) i ,
            } );
        }

        return list;
	}
    
    //NOTICE: weaponName = "spear_A" not "spear";
    static GameObject CreateAndAttachWeapon( Transform transform, string attachName, string weaponName, string bundleName, bool showWarningLog = true )
    {
        // Searches the whole hierarchy below the unit for the attach child; returns null if it is
        // absent.
        var attachTransform = BLUtils.FindChildRecursively( transform, attachName );

		if ( null == attachTransform )
		{
			return null;
		}

		var weapon = ResourceManager.CreateGameObject(bundleName, weaponName, showWarningLog);
		
		if ( null != weapon )
		{
            // Keeps only the sign of the prefab's x scale, so a mirrored weapon stays mirrored.
            // For example, -0.5 becomes -1. It is placed at local z -1 with identity rotation.
            var scale_x = Mathf.Sign( weapon.transform.localScale.x );
            weapon.SetTransform( attachTransform, new Vector3( 0f, 0f, -1f ), Quaternion.identity, new Vector3( scale_x, 1f, 1f ));

			weapon.tag = ConstValues.Tags._weapon;
		}

        return weapon;
    }
    #endregion

    /// <summary>
    /// Divides every particle's start-size multiplier by effectSize, including inactive children,
    /// so a size of 2 halves the particles. Zero returns early, which avoids dividing by it.
    /// </summary>
    public static void SetPromotionEffectSize(GameObject effect, float effectSize)
    {
        if ( effectSize == 0.0f )
        {
            return;
        }

        var particles = effect.transform.GetComponentsInChildren< ParticleSystem >( true );

        foreach( var particle in particles )
        {
            var mainModule = particle.main;
            mainModule.startSizeMultiplier /= effectSize;
        }
    }
}
