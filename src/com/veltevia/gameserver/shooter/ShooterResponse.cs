/*
 * Holds one response of the shooter game as a protocol buffer message and converts it to and from
 * the wire format. Each field pairs a value with a has-flag, and only flagged fields are written,
 * sized, hashed, compared and printed. Instances come from the nested Builder, which starts from a
 * shared read-only message and copies it on the first change, so a message it has already handed
 * out is not altered by later builder calls. Parsing reads tags from a coded stream into a builder
 * and then builds the message, while writing emits the present fields in ascending field-number
 * order.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    /// <summary>
    /// Private so that, in this file, new instances come only from the builder's copy step and the
    /// shared default.
    /// </summary>
    private ShooterResponse() { }

    /// <summary>
    /// Each wire tag used in this file is the field number shifted left three bits plus the wire
    /// type: Session is 1*8+2 = 10 (length-delimited) and Code is 2*8+0 = 16 (varint).
    /// </summary>
    public const int SessionFieldNumber = 1;
    public const int CodeFieldNumber = 2;
    public const int PlayerFieldNumber = 3;
    public const int EnemiesFieldNumber = 4;
    public const int ConsumeFieldNumber = 5;
    public const int RewardsFieldNumber = 6;
    public const int RewardRankFieldNumber = 7;
    public const int RewardInfosFieldNumber = 8;
    public const int ShopItemsFieldNumber = 9;

    /// <summary>
    /// Names are kept in ordinal sort order because MergeFrom looks them up with
    /// Array.BinarySearch, and _shooterResponseFieldTags is parallel to them: index 0 "code" maps
    /// to tag 16 and index 7 "session" maps to tag 10. WriteTo also picks names by fixed index, so
    /// reordering either array means changing those indexes as well.
    /// </summary>
    private static readonly string[] _shooterResponseFieldNames = new string[] { "code", "consume", "enemies", "player", "rewardInfos", "rewardRank", "rewards", "session", "shopItems" };
    private static readonly uint[] _shooterResponseFieldTags = new uint[] { 16, 42, 34, 26, 66, 56, 50, 10, 74 };
    
    /// <summary>
    /// The one shared empty message: new and cleared builders point at it, and MergeFrom returns
    /// early when handed this exact reference.
    /// </summary>
    private static readonly ShooterResponse defaultInstance = new ShooterResponse().MakeReadOnly();
    public static ShooterResponse DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override ShooterResponse DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override ShooterResponse ThisMessage {
      get { return this; }
    }

    /// <summary>
    /// Presence is decided by the flag, not the value, so a session set to the empty string still
    /// counts as present and is written.
    /// </summary>
    private bool hasSession;
    /// <summary>
    /// Starts as the empty string so the Session getter never returns null, even when the field is
    /// unset.
    /// </summary>
    private string session_ = "";
    public bool HasSession {
      get { return hasSession; }
    }
    public string Session {
      get { return session_; }
    }

    private bool hasCode;
    private uint code_;
    /// <summary>
    /// The attribute is needed because Code exposes a uint, which is not a CLS type.
    /// </summary>
    [global::System.CLSCompliant(false)]
    public bool HasCode {
      get { return hasCode; }
    }
    [global::System.CLSCompliant(false)]
    public uint Code {
      get { return code_; }
    }

    private bool hasPlayer;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser player_;
    public bool HasPlayer {
      get { return hasPlayer; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser Player {
      // Returns the sub-message type's DefaultInstance when the field was never set or was cleared
      // to null, so callers can read nested values without a null check; use HasPlayer to tell an
      // absent player from an empty one.
      get { return player_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance; }
    }

    private bool hasEnemies;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies enemies_;
    public bool HasEnemies {
      get { return hasEnemies; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies Enemies {
      get { return enemies_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance; }
    }

    private bool hasConsume;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume consume_;
    public bool HasConsume {
      get { return hasConsume; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume Consume {
      get { return consume_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance; }
    }

    private bool hasRewards;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards rewards_;
    public bool HasRewards {
      get { return hasRewards; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
      get { return rewards_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
    }

    private bool hasRewardRank;
    private long rewardRank_;
    public bool HasRewardRank {
      get { return hasRewardRank; }
    }
    public long RewardRank {
      get { return rewardRank_; }
    }

    private bool hasRewardInfos;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos rewardInfos_;
    public bool HasRewardInfos {
      get { return hasRewardInfos; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos RewardInfos {
      get { return rewardInfos_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance; }
    }

    private bool hasShopItems;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems shopItems_;
    public bool HasShopItems {
      get { return hasShopItems; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems ShopItems {
      get { return shopItems_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.DefaultInstance; }
    }

    /// <summary>
    /// Only code is required, so a message without it is uninitialized. Sub-messages are checked
    /// recursively only when present: an absent player never fails the check, but a present player
    /// lacking its own required fields does.
    /// </summary>
    public override bool IsInitialized {
      get {
        if (!hasCode) return false;
        if (HasPlayer) {
          if (!Player.IsInitialized) return false;
        }
        if (HasEnemies) {
          if (!Enemies.IsInitialized) return false;
        }
        if (HasConsume) {
          if (!Consume.IsInitialized) return false;
        }
        if (HasRewards) {
          if (!Rewards.IsInitialized) return false;
        }
        if (HasRewardInfos) {
          if (!RewardInfos.IsInitialized) return false;
        }
        if (HasShopItems) {
          if (!ShopItems.IsInitialized) return false;
        }
        return true;
      }
    }
    
    /// <summary>
    /// Emits present fields in ascending field-number order; the name argument comes from the
    /// sorted names array by index, for example field_names[7] is "session" and field_names[0] is
    /// "code".
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _shooterResponseFieldNames;
      if (hasSession) {
        output.WriteString(1, field_names[7], Session);
      }
      if (hasCode) {
        output.WriteUInt32(2, field_names[0], Code);
      }
      if (hasPlayer) {
        output.WriteMessage(3, field_names[3], Player);
      }
      if (hasEnemies) {
        output.WriteMessage(4, field_names[2], Enemies);
      }
      if (hasConsume) {
        output.WriteMessage(5, field_names[1], Consume);
      }
      if (hasRewards) {
        output.WriteMessage(6, field_names[6], Rewards);
      }
      if (hasRewardRank) {
        output.WriteInt64(7, field_names[5], RewardRank);
      }
      if (hasRewardInfos) {
        output.WriteMessage(8, field_names[4], RewardInfos);
      }
      if (hasShopItems) {
        output.WriteMessage(9, field_names[8], ShopItems);
      }
    }
    
    /// <summary>
    /// A cached value of -1 means the size has not been computed yet, since any real size is zero
    /// or more.
    /// </summary>
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        return CalcSerializedSize();
      }
    }
    
    private int memoizedSerializedSize = -1;
    
    /// <summary>
    /// Adds tag bytes plus payload bytes for each present field and caches the total. For example,
    /// session "ab" costs 1 tag byte + 1 length byte + 2 bytes = 4, and code 300 costs 1 tag byte +
    /// 2 varint bytes = 3, giving 7. A negative rewardRank takes the full ten-byte varint plus its
    /// tag byte.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasSession) {
        size += pb::CodedOutputStream.ComputeStringSize(1, Session);
      }
      if (hasCode) {
        size += pb::CodedOutputStream.ComputeUInt32Size(2, Code);
      }
      if (hasPlayer) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, Player);
      }
      if (hasEnemies) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, Enemies);
      }
      if (hasConsume) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, Consume);
      }
      if (hasRewards) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, Rewards);
      }
      if (hasRewardRank) {
        size += pb::CodedOutputStream.ComputeInt64Size(7, RewardRank);
      }
      if (hasRewardInfos) {
        size += pb::CodedOutputStream.ComputeMessageSize(8, RewardInfos);
      }
      if (hasShopItems) {
        size += pb::CodedOutputStream.ComputeMessageSize(9, ShopItems);
      }
      memoizedSerializedSize = size;
      return size;
    }

    #region Lite runtime methods
    /// <summary>
    /// Starts from the type's hash and XORs in the hash of each present field, so two messages that
    /// Equals treats as equal (same flags, equal values) always produce the same hash.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasSession) hash ^= session_.GetHashCode();
      if (hasCode) hash ^= code_.GetHashCode();
      if (hasPlayer) hash ^= player_.GetHashCode();
      if (hasEnemies) hash ^= enemies_.GetHashCode();
      if (hasConsume) hash ^= consume_.GetHashCode();
      if (hasRewards) hash ^= rewards_.GetHashCode();
      if (hasRewardRank) hash ^= rewardRank_.GetHashCode();
      if (hasRewardInfos) hash ^= rewardInfos_.GetHashCode();
      if (hasShopItems) hash ^= shopItems_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Equality needs the same presence flag on every field and, where present, equal values; an
    /// unset code is therefore not equal to a code explicitly set to 0.
    /// </summary>
    public override bool Equals(object obj) {
      ShooterResponse other = obj as ShooterResponse;
      if (other == null) return false;
      if (hasSession != other.hasSession || (hasSession && !session_.Equals(other.session_))) return false;
      if (hasCode != other.hasCode || (hasCode && !code_.Equals(other.code_))) return false;
      if (hasPlayer != other.hasPlayer || (hasPlayer && !player_.Equals(other.player_))) return false;
      if (hasEnemies != other.hasEnemies || (hasEnemies && !enemies_.Equals(other.enemies_))) return false;
      if (hasConsume != other.hasConsume || (hasConsume && !consume_.Equals(other.consume_))) return false;
      if (hasRewards != other.hasRewards || (hasRewards && !rewards_.Equals(other.rewards_))) return false;
      if (hasRewardRank != other.hasRewardRank || (hasRewardRank && !rewardRank_.Equals(other.rewardRank_))) return false;
      if (hasRewardInfos != other.hasRewardInfos || (hasRewardInfos && !rewardInfos_.Equals(other.rewardInfos_))) return false;
      if (hasShopItems != other.hasShopItems || (hasShopItems && !shopItems_.Equals(other.shopItems_))) return false;
      return true;
    }
    
    /// <summary>
    /// Passes each field's has-flag to the base PrintField, which decides from it whether the field
    /// is printed.
    /// </summary>
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("session", hasSession, session_, writer);
      PrintField("code", hasCode, code_, writer);
      PrintField("player", hasPlayer, player_, writer);
      PrintField("enemies", hasEnemies, enemies_, writer);
      PrintField("consume", hasConsume, consume_, writer);
      PrintField("rewards", hasRewards, rewards_, writer);
      PrintField("rewardRank", hasRewardRank, rewardRank_, writer);
      PrintField("rewardInfos", hasRewardInfos, rewardInfos_, writer);
      PrintField("shopItems", hasShopItems, shopItems_, writer);
    }
    #endregion
    
    /// <summary>
    /// Returns the same instance unchanged; what stops further writes is the builder's
    /// resultIsReadOnly flag, set in BuildPartial.
    /// </summary>
    private ShooterResponse MakeReadOnly() {
      return this;
    }
    
    /// <summary>
    /// Each parse overload creates a fresh builder, merges the input into it and finishes with
    /// BuildParsed; they differ only in the input source and whether an extension registry is
    /// supplied.
    /// </summary>
    public static ShooterResponse ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a varint length prefix and then that many bytes, so several messages written one after
    /// another can be read back from a single stream.
    /// </summary>
    public static ShooterResponse ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ShooterResponse ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// The new builder shares this instance as read-only, so nothing is copied until its first
    /// change.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(ShooterResponse prototype) {
      return new Builder(prototype);
    }
    
    public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterResponse, Builder> {
      /// <summary>
      /// The message under construction; while resultIsReadOnly is true it may be shared with
      /// DefaultInstance, a built message or another builder, and must not be written to.
      /// </summary>
      private ShooterResponse result;
      
      // Construct using com.veltevia.gameserver.shooter.ShooterResponse.CreateBuilder()
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(ShooterResponse cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      /// <summary>
      /// Copy-on-write flag: every mutator calls PrepareBuilder first, which swaps a read-only
      /// result for a private copy before writing.
      /// </summary>
      private bool resultIsReadOnly;
      /// <summary>
      /// Points back at the shared empty instance instead of resetting fields in place, because the
      /// current result may already have been returned by BuildPartial.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A read-only result can safely be shared by both builders; a writable one is copied into a
      /// new builder so later changes to either builder do not reach the other.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override ShooterResponse DefaultInstanceForType {
        get { return global::com.veltevia.gameserver.shooter.ShooterResponse.DefaultInstance; }
      }
      
      /// <summary>
      /// Does not check IsInitialized, so it can return a message without code. Setting the
      /// read-only flag before returning makes the next setter copy first, leaving the returned
      /// message unchanged.
      /// </summary>
      public override ShooterResponse BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// A message of this same type takes the field-by-field path below; any other message type
      /// goes to the base class.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ShooterResponse) {
          return MergeFrom((ShooterResponse) other);
        } else {
          base.MergeFrom(other);
          return this;
      }
      }

      /// <summary>
      /// Returns at once for the shared empty instance, a reference comparison since == is not
      /// overloaded. Present scalars in other overwrite this builder's values, while present
      /// sub-messages are merged into existing ones. For example, a builder with code 1 and session
      /// "a" merged with a message holding only code 2 ends with session "a" and code 2.
      /// </summary>
      public override Builder MergeFrom(ShooterResponse other) {
        if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasSession) {
          Session = other.Session;
        }
        if (other.HasCode) {
          Code = other.Code;
        }
        if (other.HasPlayer) {
          MergePlayer(other.Player);
        }
        if (other.HasEnemies) {
          MergeEnemies(other.Enemies);
        }
        if (other.HasConsume) {
          MergeConsume(other.Consume);
        }
        if (other.HasRewards) {
          MergeRewards(other.Rewards);
        }
        if (other.HasRewardRank) {
          RewardRank = other.RewardRank;
        }
        if (other.HasRewardInfos) {
          MergeRewardInfos(other.RewardInfos);
        }
        if (other.HasShopItems) {
          MergeShopItems(other.ShopItems);
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the stream ends or an end-group tag appears. A tag of 0 together with a
      /// field name comes from input that names its fields; the name is mapped to its wire tag
      /// through the sorted names array, and unknown names are handed to ParseUnknownField.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
        if(tag == 0 && field_name != null) {
          // BinarySearch must use the same ordinal comparer the names array is sorted by, or the
          // search can miss names that are present.
          int field_ordinal = global::System.Array.BinarySearch(_shooterResponseFieldNames, field_name, global::System.StringComparer.Ordinal);
          if(field_ordinal >= 0)
            tag = _shooterResponseFieldTags[field_ordinal];
          else {
            ParseUnknownField(input, extensionRegistry, tag, field_name);
            continue;
          }
        }
        switch (tag) {
            case 0: {
              // Tag 0 reaches this point only when no field name came with it, and no field uses
              // that tag, so the input is rejected.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag closes this message when it is being read as a group inside
              // another message; any other unrecognized tag is passed to ParseUnknownField.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // When a scalar field appears more than once in the input, the last value read wins;
              // the flag takes ReadString's result.
              result.hasSession = input.ReadString(ref result.session_);
              break;
            }
            case 16: {
              result.hasCode = input.ReadUInt32(ref result.code_);
              break;
            }
            case 26: {
              // A second occurrence of the player field is merged into the first rather than
              // replacing it: the current value seeds the sub-builder before the new bytes are
              // read.
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.CreateBuilder();
              if (result.hasPlayer) {
                subBuilder.MergeFrom(Player);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              // BuildPartial accepts a nested message still missing its own required fields, so
              // such a player is stored here and only reported later by IsInitialized.
              Player = subBuilder.BuildPartial();
              break;
            }
            case 34: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.CreateBuilder();
              if (result.hasEnemies) {
                subBuilder.MergeFrom(Enemies);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Enemies = subBuilder.BuildPartial();
              break;
            }
            case 42: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.CreateBuilder();
              if (result.hasConsume) {
                subBuilder.MergeFrom(Consume);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Consume = subBuilder.BuildPartial();
              break;
            }
            case 50: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder();
              if (result.hasRewards) {
                subBuilder.MergeFrom(Rewards);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Rewards = subBuilder.BuildPartial();
              break;
            }
            case 56: {
              // The rank is read as a signed 64-bit varint, so negative values round-trip
              // unchanged.
              result.hasRewardRank = input.ReadInt64(ref result.rewardRank_);
              break;
            }
            case 66: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.CreateBuilder();
              if (result.hasRewardInfos) {
                subBuilder.MergeFrom(RewardInfos);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              RewardInfos = subBuilder.BuildPartial();
              break;
            }
            case 74: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.CreateBuilder();
              if (result.hasShopItems) {
                subBuilder.MergeFrom(ShopItems);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ShopItems = subBuilder.BuildPartial();
              break;
            }
          }
        }
        
        return this;
      }
      
      public Builder SetSession(string value) {
        // Null is rejected before anything is copied; ClearSession is the way to unset the field.
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasSession = true;
        result.session_ = value;
        return this;
      }
      public Builder ClearSession() {
        PrepareBuilder();
        result.hasSession = false;
        // Clearing restores the empty-string default so the Session getter still never returns
        // null.
        result.session_ = "";
        return this;
      }

      [global::System.CLSCompliant(false)]
      public uint Code {
        get { return result.Code; }
        set { SetCode(value); }
      }

      [global::System.CLSCompliant(false)]
      public Builder SetCode(uint value) {
        // A uint needs no null check, but PrepareBuilder still runs first so a shared result is
        // copied before it is written.
        PrepareBuilder();
        result.hasCode = true;
        result.code_ = value;
        return this;
      }
      public Builder ClearCode() {
        PrepareBuilder();
        result.hasCode = false;
        result.code_ = 0;
        return this;
      }

      public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasPlayer = true;
        result.player_ = value;
        return this;
      }
      public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasPlayer = true;
        // Build, unlike BuildPartial, runs the sub-builder's initialization check before the
        // player is stored.
        result.player_ = builderForValue.Build();
        return this;
      }
      public Builder MergePlayer(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        // Merges into the existing player only when one is set and it is not the shared empty
        // instance; otherwise the new value is stored directly, since merging into an empty
        // message would yield the same fields. Fields absent from value keep their existing
        // contents.
        if (result.hasPlayer &&
            result.player_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance) {
            result.player_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.CreateBuilder(result.player_).MergeFrom(value).BuildPartial();
        } else {
          result.player_ = value;
        }
        result.hasPlayer = true;
        return this;
      }
      public Builder ClearPlayer() {
        PrepareBuilder();
        result.hasPlayer = false;
        // Stored as null rather than DefaultInstance; the Player getter supplies the empty
        // instance on read.
        result.player_ = null;
        return this;
      }

      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies Enemies {
        get { return result.Enemies; }
        set { SetEnemies(value); }
      }
      public Builder SetEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasEnemies = true;
        result.enemies_ = value;
        return this;
      }
      public Builder SetEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasEnemies = true;
        result.enemies_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same rule as MergePlayer: merge into a present, non-empty enemies value, otherwise store
      /// the given one directly.
      /// </summary>
      public Builder MergeEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasEnemies &&
            result.enemies_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance) {
            result.enemies_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.CreateBuilder(result.enemies_).MergeFrom(value).BuildPartial();
        } else {
          result.enemies_ = value;
        }
        result.hasEnemies = true;
        return this;
      }
      public Builder ClearEnemies() {
        PrepareBuilder();
        result.hasEnemies = false;
        result.enemies_ = null;
        return this;
      }

      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume Consume {
        get { return result.Consume; }
        set { SetConsume(value); }
      }
      public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasConsume = true;
        result.consume_ = value;
        return this;
      }
      public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasConsume = true;
        result.consume_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge rule as MergePlayer, applied to the consume field.
      /// </summary>
      public Builder MergeConsume(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasConsume &&
            result.consume_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance) {
            result.consume_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.CreateBuilder(result.consume_).MergeFrom(value).BuildPartial();
        } else {
          result.consume_ = value;
        }
        result.hasConsume = true;
        return this;
      }
      public Builder ClearConsume() {
        PrepareBuilder();
        result.hasConsume = false;
        result.consume_ = null;
        return this;
      }

      public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasRewards = true;
        result.rewards_ = value;
        return this;
      }
      public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasRewards = true;
        result.rewards_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge rule as MergePlayer, applied to the rewards field.
      /// </summary>
      public Builder MergeRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasRewards &&
            result.rewards_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance) {
            result.rewards_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder(result.rewards_).MergeFrom(value).BuildPartial();
        } else {
          result.rewards_ = value;
        }
        result.hasRewards = true;
        return this;
      }
      public Builder ClearRewards() {
        PrepareBuilder();
        result.hasRewards = false;
        result.rewards_ = null;
        return this;
      }

      /// <summary>
      /// Any long is accepted, including negative values; no range is enforced on the rank here.
      /// </summary>
      public Builder SetRewardRank(long value) {
        PrepareBuilder();
        result.hasRewardRank = true;
        result.rewardRank_ = value;
        return this;
      }
      public Builder ClearRewardRank() {
        PrepareBuilder();
        result.hasRewardRank = false;
        result.rewardRank_ = 0L;
        return this;
      }

      public Builder SetRewardInfos(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasRewardInfos = true;
        result.rewardInfos_ = value;
        return this;
      }
      public Builder SetRewardInfos(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasRewardInfos = true;
        result.rewardInfos_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge rule as MergePlayer, applied to the rewardInfos field.
      /// </summary>
      public Builder MergeRewardInfos(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasRewardInfos &&
            result.rewardInfos_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance) {
            result.rewardInfos_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.CreateBuilder(result.rewardInfos_).MergeFrom(value).BuildPartial();
        } else {
          result.rewardInfos_ = value;
        }
        result.hasRewardInfos = true;
        return this;
      }
      public Builder ClearRewardInfos() {
        PrepareBuilder();
        result.hasRewardInfos = false;
        result.rewardInfos_ = null;
        return this;
      }

      public Builder SetShopItems(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasShopItems = true;
        result.shopItems_ = value;
        return this;
      }
      public Builder SetShopItems(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasShopItems = true;
        result.shopItems_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge rule as MergePlayer, applied to the shopItems field.
      /// </summary>
      public Builder MergeShopItems(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasShopItems &&
            result.shopItems_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.DefaultInstance) {
            result.shopItems_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.CreateBuilder(result.shopItems_).MergeFrom(value).BuildPartial();
        } else {
          result.shopItems_ = value;
        }
        result.hasShopItems = true;
        return this;
      }
      public Builder ClearShopItems() {
        PrepareBuilder();
        result.hasShopItems = false;
        result.shopItems_ = null;
        return this;
      }
      /// <summary>
      /// Copy-on-write step run before every change. It creates an empty instance, marks it
      /// writable and only then merges the old contents in; clearing the flag first matters because
      /// MergeFrom calls PrepareBuilder itself, which would otherwise start another copy. When the
      /// old result is DefaultInstance, MergeFrom returns at once and the copy stays empty.
      /// </summary>
      private ShooterResponse PrepareBuilder() {
        if (resultIsReadOnly) {
          ShooterResponse original = result;
          result = new ShooterResponse();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
    }
    /// <summary>
    /// Reads the descriptor of Proto.ShooterResponse and discards the result, so that class's
    /// static initialization runs before this type is first used.
    /// </summary>
    static ShooterResponse() {
      object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
    }
  }
  
}
