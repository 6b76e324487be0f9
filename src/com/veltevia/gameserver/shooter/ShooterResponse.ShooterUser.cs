/*
 * Defines two nested message types of ShooterResponse on the lite protobuf runtime: ShopItem, with
 * seven fields and a cached size calculation, and ShooterUser, with thirteen fields, ten of which
 * IsInitialized requires. A ShooterUser Builder starts from a shared ShooterUser and, through
 * PrepareBuilder, copies it into a private mutable instance on the first write. Parsing runs
 * ParseFrom, then Builder.MergeFrom on a coded stream, whose tag switch fills fields and their
 * has-flags, then BuildParsed. Writing runs WriteTo, which emits only fields whose has-flag is
 * set, in field-number order. Presence is decided by the has-flags, so a field set to its default
 * value still counts as present.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace com.veltevia.gameserver.shooter {
  
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    public static partial class Types {
    public sealed partial class ShopItem : pb::GeneratedMessageLite<ShopItem, ShopItem.Builder> {
      /// <summary>
      /// Each tag in _shopItemFieldTags is the field number shifted left by three and OR-ed with
      /// the wire type: item_id 1 with length-delimited type 2 gives 10, and is_consumables 7 with
      /// varint type 0 gives 56.
      /// </summary>
      public const int IsConsumablesFieldNumber = 7;
      public const int ItemCountFieldNumber = 4;
      public const int ItemIconFieldNumber = 3;
      public const int ItemIdFieldNumber = 1;
      public const int ItemTitleFieldNumber = 2;
      public const int PriceCountFieldNumber = 6;
      public const int PriceTypeFieldNumber = 5;

      /// <summary>
      /// Private, so instances come only from this type's own code: the shared defaultInstance and
      /// the Builder.
      /// </summary>
      private ShopItem() { }
      /// <summary>
      /// The backing values start at the protobuf defaults ("" , 0, false); whether a field was
      /// sent is tracked separately by the has-flags below.
      /// </summary>
      private string itemId_ = "";
      private string itemTitle_ = "";
      private string itemIcon_ = "";
      private int itemCount_ = 0;
      private string priceType_ = "";
      private int priceCount_ = 0;
      private bool isConsumables_ = false;

      /// <summary>
      /// Presence flags. CalcSerializedSize counts a field only when its flag is true, whatever the
      /// stored value is.
      /// </summary>
      private bool hasIsConsumables;
      private bool hasItemCount;
      private bool hasItemIcon;
      private bool hasItemId;
      private bool hasItemTitle;
      private bool hasPriceCount;
      private bool hasPriceType;

      /// <summary>
      /// -1 means "not computed yet". A real size is never negative, while an empty message has
      /// size 0, so 0 could not serve as the marker.
      /// </summary>
      private int memoizedSerializedSize = -1;

      /// <summary>
      /// One read-only empty instance shared by every caller that asks for the default.
      /// </summary>
      private static readonly ShooterResponse.Types.ShopItem defaultInstance = new ShopItem().MakeReadOnly();
      /// <summary>
      /// Kept in ordinal sort order so a name can be found by binary search; each index pairs with
      /// the tag at the same index in _shopItemFieldTags (item_id is at 3, and its tag is 10).
      /// </summary>
      private static readonly string[] _shopItemFieldNames = new string[] { "is_consumables", "item_count", "item_icon", "item_id", "item_title", "price_count", "price_type" };
      private static readonly uint[] _shopItemFieldTags = new uint[] { 56, 32, 26, 10, 18, 48, 42 };

      /// <summary>
      /// Reading the outer Descriptor makes the runtime run that class's static initialization
      /// before ShopItem is used; the comparison result itself is discarded.
      /// </summary>
      static ShopItem() {
        object.ReferenceEquals(com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
      }
      
      /// <summary>
      /// Sums the encoded bytes of each present field (tag varint plus payload), then caches the
      /// total. The cache is never invalidated, so a cached total reflects the field values at the
      /// time of the first call.
      /// </summary>
      private int CalcSerializedSize() {
        int cachedSize = memoizedSerializedSize;
        // A cache hit skips the whole sum.
        if (cachedSize != -1) return cachedSize;
        
        int size = 0;
        if (hasItemId) {
          // Example: item_id "ab" costs 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4.
          size += pb::CodedOutputStream.ComputeStringSize(1, ItemId);
        }
        if (hasItemTitle) {
          size += pb::CodedOutputStream.ComputeStringSize(2, ItemTitle);
        }
        if (hasItemIcon) {
          size += pb::CodedOutputStream.ComputeStringSize(3, ItemIcon);
        }
        if (hasItemCount) {
          // An int32 varint grows with magnitude: item_count 5 costs 2 bytes, and a negative count
          // is sign-extended to 10 payload bytes, so it costs 11.
          size += pb::CodedOutputStream.ComputeInt32Size(4, ItemCount);
        }
        if (hasPriceType) {
          size += pb::CodedOutputStream.ComputeStringSize(5, PriceType);
        }
        if (hasPriceCount) {
          size += pb::CodedOutputStream.ComputeInt32Size(6, PriceCount);
        }
        if (hasIsConsumables) {
          // A bool is a one-byte varint, so a present is_consumables always adds 2 bytes, even
          // when false.
          size += pb::CodedOutputStream.ComputeBoolSize(7, IsConsumables);
        }
        // Stored only after every present field is counted, so a partial sum is never cached.
        memoizedSerializedSize = size;
        return size;
      }
      public static Builder CreateBuilder() { return new Builder(); }
      /// <summary>
      /// The new builder shares prototype and copies it only on the first write.
      /// </summary>
      public static Builder CreateBuilder(ShooterResponse.Types.ShopItem prototype) {
        return new Builder(prototype);
      }
      public override Builder CreateBuilderForType() { return new Builder(); }
      }
    }
    public static partial class Types {
      public sealed partial class ShooterUser : pb::GeneratedMessageLite<ShooterUser, ShooterUser.Builder> {

        /// <summary>
        /// Each ParseFrom overload creates an empty builder, merges the whole input into it, then
        /// finishes it with BuildParsed; the overloads differ only in the input source and whether
        /// an extension registry is passed.
        /// </summary>
        public static ShooterResponse.Types.ShooterUser ParseFrom(global::System.IO.Stream input) {
          return CreateBuilder().MergeFrom(input).BuildParsed();
        }
        public static ShooterResponse.Types.ShooterUser ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static ShooterResponse.Types.ShooterUser ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
        }
        public static ShooterResponse.Types.ShooterUser ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
        }
        public static ShooterResponse.Types.ShooterUser ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
        }

        public string Challengers {
          get {
            return challengers_;
          }
        }
        
        public static ShooterResponse.Types.ShooterUser DefaultInstance {
          get {
            return defaultInstance;
          }
        }

        /// <summary>
        /// The Has properties report the presence flags; a false flag means the matching value
        /// property returns the field default ("" or 0).
        /// </summary>
        public bool HasChallengers {
          get {
            return hasChallengers;
          }
        }
      
        public bool HasLevel {
          get {
            return hasLevel;
          }
        }
      
        public bool HasMedal {
          get {
            return hasMedal;
          }
        }
      
        public bool HasMedalReward {
          get {
            return hasMedalReward;
          }
        }
      
        public bool HasName {
          get {
            return hasName;
          }
        }
      
        public bool HasPublicId {
          get {
            return hasPublicId;
          }
        }
      
        public bool HasRank {
          get {
            return hasRank;
          }
        }
      
        public bool HasRewards {
          get {
            return hasRewards;
          }
        }
      
        public bool HasScore {
          get {
            return hasScore;
          }
        }
      
        public bool HasWeapon1 {
          get {
            return hasWeapon1;
          }
        }
      
        public bool HasWeapon1Levels {
          get {
            return hasWeapon1Levels;
          }
        }
      
        public bool HasWeapon2 {
          get {
            return hasWeapon2;
          }
        }
      
        public bool HasWeapon2Levels {
          get {
            return hasWeapon2Levels;
          }
        }
        
        public int Level {
          get {
            return level_;
          }
        }
        
        public int Medal {
          get {
            return medal_;
          }
        }
        
        public int MedalReward {
          get {
            return medalReward_;
          }
        }
        
        public string Name {
          get {
            return name_;
          }
        }
        
        public string PublicId {
          get {
            return publicId_;
          }
        }
        
        public long Rank {
          get {
            return rank_;
          }
        }
        
        /// <summary>
        /// Never returns null: when rewards_ is unset or cleared, the shared empty Rewards comes
        /// back, so callers use HasRewards to tell the two apart.
        /// </summary>
        public ShooterResponse.Types.Rewards Rewards {
          get {
            return rewards_ ?? ShooterResponse.Types.Rewards.DefaultInstance;
          }
        }
        
        public long Score {
          get {
            return score_;
          }
        }

        public string Weapon1 {
          get {
            return weapon1_;
          }
        }

        public string Weapon1Levels {
          get {
            return weapon1Levels_;
          }
        }

        public string Weapon2 {
          get {
            return weapon2_;
          }
        }

        public string Weapon2Levels {
          get {
            return weapon2Levels_;
          }
        }

        /// <summary>
        /// The builder starts by sharing this message and copies it only when a setter or merge
        /// first runs.
        /// </summary>
        public override Builder ToBuilder() { return CreateBuilder(this); }
        
        /// <summary>
        /// Writes only present fields, in ascending field number 1 to 13, so the output order does
        /// not depend on the order in which fields were set.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) 
      {
        int size = SerializedSize;
        // Indexes point into the ordinally sorted name list, not the field numbers: public_id is
        // field 1 but name index 5, and challengers is name index 0.
        string[] field_names = _shooterUserFieldNames;
        if (hasPublicId) {
          output.WriteString(1, field_names[5], PublicId);
        }
        if (hasName) {
          output.WriteString(2, field_names[4], Name);
        }
        if (hasLevel) {
          output.WriteInt32(3, field_names[1], Level);
        }
        if (hasRank) {
          output.WriteInt64(4, field_names[6], Rank);
        }
        if (hasScore) {
          output.WriteInt64(5, field_names[8], Score);
        }
        if (hasWeapon1) {
          output.WriteString(6, field_names[9], Weapon1);
        }
        if (hasWeapon1Levels) {
          output.WriteString(7, field_names[10], Weapon1Levels);
        }
        if (hasWeapon2) {
          output.WriteString(8, field_names[11], Weapon2);
        }
        if (hasWeapon2Levels) {
          output.WriteString(9, field_names[12], Weapon2Levels);
        }
        if (hasChallengers) {
          // The parser below reads challengers under tag 82, which is field 10 with wire type 2;
          // medal, medal_reward and rewards follow as fields 11, 12 and 13.
          output.WriteString(ChallengersFieldNumber, field_names[0], Challengers);
        }
        if (hasMedal) {
          output.WriteInt32(MedalFieldNumber, field_names[2], Medal);
        }
        if (hasMedalReward) {
          output.WriteInt32(MedalRewardFieldNumber, field_names[3], MedalReward);
        }
        if (hasRewards) {
          output.WriteMessage(RewardsFieldNumber, field_names[7], Rewards);
        }
      }
        
        public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterUser, Builder> {
          /// <summary>
          /// The message being built. While resultIsReadOnly is true it may be shared (the default
          /// instance, a cloned builder's message, or one already returned by BuildPartial), so it
          /// must not be written to.
          /// </summary>
          private ShooterResponse.Types.ShooterUser result;

          private bool resultIsReadOnly;
          /// <summary>
          /// Starts out sharing the default instance, so creating a builder that is never written
          /// to allocates no message.
          /// </summary>
          public Builder() {
            result = ShooterResponse.Types.ShooterUser.DefaultInstance;
            resultIsReadOnly = true;
          }
          /// <summary>
          /// Used by ToBuilder, CreateBuilder(prototype) and Clone; sharing cloneFrom is only
          /// possible because the read-only flag forces a copy before any write.
          /// </summary>
          internal Builder(ShooterResponse.Types.ShooterUser cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          public string Challengers {
            get { return result.Challengers; }
            set { SetChallengers(value); }
          }
          public override ShooterResponse.Types.ShooterUser DefaultInstanceForType {
            get { return ShooterResponse.Types.ShooterUser.DefaultInstance; }
          }
          /// <summary>
          /// Builder getters read result directly without PrepareBuilder, so reads never trigger
          /// the copy.
          /// </summary>
          public bool HasChallengers {
            get { return result.hasChallengers; }
          }
          public bool HasLevel {
            get { return result.hasLevel; }
          }
          public bool HasMedal {
            get { return result.hasMedal; }
          }
          public bool HasMedalReward {
            get { return result.hasMedalReward; }
          }
          public bool HasName {
            get { return result.hasName; }
          }
          public bool HasPublicId {
            get { return result.hasPublicId; }
          }
          public bool HasRank {
            get { return result.hasRank; }
          }
          public bool HasRewards {
            get { return result.hasRewards; }
          }
          public bool HasScore {
            get { return result.hasScore; }
          }
          public bool HasWeapon1 {
            get { return result.hasWeapon1; }
          }
          public bool HasWeapon1Levels {
            get { return result.hasWeapon1Levels; }
          }
          public bool HasWeapon2 {
            get { return result.hasWeapon2; }
          }
          public bool HasWeapon2Levels {
            get { return result.hasWeapon2Levels; }
          }
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          public int Level {
            get { return result.Level; }
            set { SetLevel(value); }
          }
          public int Medal {
            get { return result.Medal; }
            set { SetMedal(value); }
          }
          public int MedalReward {
            get { return result.MedalReward; }
            set { SetMedalReward(value); }
          }
          public string Name {
            get { return result.Name; }
            set { SetName(value); }
          }
          public string PublicId {
            get { return result.PublicId; }
            set { SetPublicId(value); }
          }
          public long Rank {
            get { return result.Rank; }
            set { SetRank(value); }
          }
          public ShooterResponse.Types.Rewards Rewards {
            get { return result.Rewards; }
            set { SetRewards(value); }
          }
          public long Score {
            get { return result.Score; }
            set { SetScore(value); }
          }
          /// <summary>
          /// Unlike the getters, this property calls PrepareBuilder, so any access hands back the
          /// builder's own mutable copy.
          /// </summary>
          protected override ShooterResponse.Types.ShooterUser MessageBeingBuilt { 
            get { return PrepareBuilder(); }
          }
          protected override Builder ThisBuilder {
            get { return this; }
          }
          public string Weapon1 {
            get { return result.Weapon1; }
            set { SetWeapon1(value); }
          }
          public string Weapon1Levels {
            get { return result.Weapon1Levels; }
            set { SetWeapon1Levels(value); }
          }
          public string Weapon2 {
            get { return result.Weapon2; }
            set { SetWeapon2(value); }
          }
          public string Weapon2Levels {
            get { return result.Weapon2Levels; }
            set { SetWeapon2Levels(value); }
          }
          /// <summary>
          /// On the first call it marks the builder read-only and freezes result; later calls
          /// return the same instance. Any later setter then copies it again through
          /// PrepareBuilder, so a message already returned does not change.
          /// </summary>
          public override ShooterResponse.Types.ShooterUser BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          /// <summary>
          /// Points back at the shared default rather than clearing field by field, so no
          /// allocation happens until the next write.
          /// </summary>
          public override Builder Clear() {
            result = ShooterResponse.Types.ShooterUser.DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          /// <summary>
          /// Each Clear method copies first if needed, then drops the flag and restores the default
          /// value, so the getters return exactly what an unset field returns.
          /// </summary>
          public Builder ClearChallengers() {
            PrepareBuilder();
            result.hasChallengers = false;
            result.challengers_ = "";
            return this;
          }
          public Builder ClearLevel() {
            PrepareBuilder();
            result.hasLevel = false;
            result.level_ = 0;
            return this;
          }
          public Builder ClearMedal() {
            PrepareBuilder();
            result.hasMedal = false;
            result.medal_ = 0;
            return this;
          }
          public Builder ClearMedalReward() {
            PrepareBuilder();
            result.hasMedalReward = false;
            result.medalReward_ = 0;
            return this;
          }
          public Builder ClearName() {
            PrepareBuilder();
            result.hasName = false;
            result.name_ = "";
            return this;
          }
          public Builder ClearPublicId() {
            PrepareBuilder();
            result.hasPublicId = false;
            result.publicId_ = "";
            return this;
          }
          public Builder ClearRank() {
            PrepareBuilder();
            result.hasRank = false;
            result.rank_ = 0L;
            return this;
          }
          /// <summary>
          /// Null here is safe for readers because the Rewards getter substitutes the default
          /// instance.
          /// </summary>
          public Builder ClearRewards() {
            PrepareBuilder();
            result.hasRewards = false;
            result.rewards_ = null;
            return this;
          }
          public Builder ClearScore() {
            PrepareBuilder();
            result.hasScore = false;
            result.score_ = 0L;
            return this;
          }
          public Builder ClearWeapon1() {
            PrepareBuilder();
            result.hasWeapon1 = false;
            result.weapon1_ = "";
            return this;
          }
          public Builder ClearWeapon1Levels() {
            PrepareBuilder();
            result.hasWeapon1Levels = false;
            result.weapon1Levels_ = "";
            return this;
          }
          public Builder ClearWeapon2() {
            PrepareBuilder();
            result.hasWeapon2 = false;
            result.weapon2_ = "";
            return this;
          }
          public Builder ClearWeapon2Levels() {
            PrepareBuilder();
            result.hasWeapon2Levels = false;
            result.weapon2Levels_ = "";
            return this;
          }
          /// <summary>
          /// A read-only result can be shared by both builders, since each copies before writing. A
          /// mutable one must be copied now, or writes through one builder would show up in the
          /// other.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            }
            return new Builder().MergeFrom(result);
          }
          /// <summary>
          /// Copies only the fields that other marks present: plain values overwrite, and rewards
          /// is merged field by field. Example: this has name "a" and level 3, other has only level
          /// 5, so the result has name "a" and level 5.
          /// </summary>
          public override Builder MergeFrom(ShooterResponse.Types.ShooterUser other) {
            // Merging the default instance would change nothing, so this return also avoids
            // copying a shared result for no effect.
            if (other == ShooterResponse.Types.ShooterUser.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasPublicId) {
              PublicId = other.PublicId;
            }
            if (other.HasName) {
              Name = other.Name;
            }
            if (other.HasLevel) {
              Level = other.Level;
            }
            if (other.HasRank) {
              Rank = other.Rank;
            }
            if (other.HasScore) {
              Score = other.Score;
            }
            if (other.HasWeapon1) {
              Weapon1 = other.Weapon1;
            }
            if (other.HasWeapon1Levels) {
              Weapon1Levels = other.Weapon1Levels;
            }
            if (other.HasWeapon2) {
              Weapon2 = other.Weapon2;
            }
            if (other.HasWeapon2Levels) {
              Weapon2Levels = other.Weapon2Levels;
            }
            if (other.HasChallengers) {
              Challengers = other.Challengers;
            }
            if (other.HasMedal) {
              Medal = other.Medal;
            }
            if (other.HasMedalReward) {
              MedalReward = other.MedalReward;
            }
            if (other.HasRewards) {
              // Goes through MergeRewards so that an existing rewards message is combined with the
              // incoming one rather than replaced.
              MergeRewards(other.Rewards);
            }
            return this;
          }
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          /// <summary>
          /// A ShooterUser takes the typed path above; any other message type goes to the base
          /// class.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShooterResponse.Types.ShooterUser) {
              return MergeFrom((ShooterResponse.Types.ShooterUser) other);
            }
            base.MergeFrom(other);
            return this;
          }
          /// <summary>
          /// Reads tags until the stream ends or an end-group tag appears. Each known tag is
          /// decoded straight into result's field by reference, and the read's return value becomes
          /// the has-flag. A repeated scalar or string field keeps its last value.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // A zero tag with a name means the input named the field instead of numbering it;
              // BinarySearch maps the name to its ordinal, which relies on _shooterUserFieldNames
              // being ordinally sorted, and then to the paired tag.
              if(tag == 0 && field_name != null) {
                 int field_ordinal = global::System.Array.BinarySearch(_shooterUserFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shooterUserFieldTags[field_ordinal];
                else {
                  // An unrecognised field name is handed to the unknown-field handler and does not
                  // abort the parse.
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                case 0: {
                  // A zero tag with no name cannot be mapped to any field, so parsing stops with
                  // an invalid-tag error.
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag ends this message when it is parsed as a group nested in an
                  // outer message; any other unknown tag is skipped through ParseUnknownField.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  // Case labels are full tags, not field numbers: 10 is field 1 with type 2, 24 is
                  // field 3 with varint type 0, and 106 is field 13, an embedded message.
                  result.hasPublicId = input.ReadString(ref result.publicId_);
                  break;
                }
                case 18: {
                  result.hasName = input.ReadString(ref result.name_);
                  break;
                }
                case 24: {
                  result.hasLevel = input.ReadInt32(ref result.level_);
                  break;
                }
                case 32: {
                  result.hasRank = input.ReadInt64(ref result.rank_);
                  break;
                }
                case 40: {
                  result.hasScore = input.ReadInt64(ref result.score_);
                  break;
                }
                case 50: {
                  result.hasWeapon1 = input.ReadString(ref result.weapon1_);
                  break;
                }
                case 58: {
                  result.hasWeapon1Levels = input.ReadString(ref result.weapon1Levels_);
                  break;
                }
                case 66: {
                  result.hasWeapon2 = input.ReadString(ref result.weapon2_);
                  break;
                }
                case 74: {
                  result.hasWeapon2Levels = input.ReadString(ref result.weapon2Levels_);
                  break;
                }
                case 82: {
                  result.hasChallengers = input.ReadString(ref result.challengers_);
                  break;
                }
                case 88: {
                  result.hasMedal = input.ReadInt32(ref result.medal_);
                  break;
                }
                case 96: {
                  result.hasMedalReward = input.ReadInt32(ref result.medalReward_);
                  break;
                }
                // rewards is read through a fresh sub-builder rather than straight into result.
                case 106: {
                  ShooterResponse.Types.Rewards.Builder subBuilder = ShooterResponse.Types.Rewards.CreateBuilder();
                  if (result.hasRewards) {
                    // Seeding the sub-builder with the rewards already read means a second rewards
                    // entry in the same stream merges into the first instead of replacing it.
                    subBuilder.MergeFrom(Rewards);
                  }
                  input.ReadMessage(subBuilder, extensionRegistry);
                  // The setter stores the merged message and sets hasRewards.
                  Rewards = subBuilder.BuildPartial();
                  break;
                }
              }
            }
            
            
            return this;
          }
          /// <summary>
          /// Combines value into the present rewards, or adopts value as is when there is none; it
          /// rejects null before touching state.
          /// </summary>
          public Builder MergeRewards(ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            // With no rewards, or with the empty default, there is nothing to combine, so the else
            // branch keeps value itself instead of building a copy.
            if (result.hasRewards && result.rewards_ != ShooterResponse.Types.Rewards.DefaultInstance) {
              result.rewards_ = ShooterResponse.Types.Rewards.CreateBuilder(result.rewards_).MergeFrom(value).BuildPartial();
            } else {
              result.rewards_ = value;
            }
            result.hasRewards = true;
            return this;
          }
          /// <summary>
          /// The copy-on-write step that every mutating member calls first. It swaps a shared
          /// result for a new instance and merges the old field values into it.
          /// </summary>
          private ShooterResponse.Types.ShooterUser PrepareBuilder() {
            if (resultIsReadOnly) {
              ShooterResponse.Types.ShooterUser original = result;
              result = new ShooterResponse.Types.ShooterUser();
              // The flag must drop before MergeFrom runs: MergeFrom calls PrepareBuilder in turn,
              // and with the flag still set it would start another copy and recurse without end.
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          /// <summary>
          /// String and message setters check for null before PrepareBuilder, so a rejected call
          /// leaves the builder unchanged and does not copy.
          /// </summary>
          public Builder SetChallengers(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasChallengers = true;
            result.challengers_ = value;
            return this;
          }
          
          /// <summary>
          /// Setting a value equal to the default still sets the flag, so WriteTo writes the field,
          /// e.g. level 0 is sent as 2 bytes.
          /// </summary>
          public Builder SetLevel(int value) {
            PrepareBuilder();
            result.hasLevel = true;
            result.level_ = value;
            return this;
          }
          
          public Builder SetMedal(int value) {
            PrepareBuilder();
            result.hasMedal = true;
            result.medal_ = value;
            return this;
          }
          
          public Builder SetMedalReward(int value) {
            PrepareBuilder();
            result.hasMedalReward = true;
            result.medalReward_ = value;
            return this;
          }
          
          public Builder SetName(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasName = true;
            result.name_ = value;
            return this;
          }
          
          public Builder SetPublicId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasPublicId = true;
            result.publicId_ = value;
            return this;
          }
          
          public Builder SetRank(long value) {
            PrepareBuilder();
            result.hasRank = true;
            result.rank_ = value;
            return this;
          }
          
          /// <summary>
          /// Stores value as given, replacing any existing rewards without merging; MergeRewards is
          /// the combining path.
          /// </summary>
          public Builder SetRewards(ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = value;
            return this;
          }
          /// <summary>
          /// Finishes the sub-builder with Build at this point, so later changes to builderForValue
          /// do not reach this message.
          /// </summary>
          public Builder SetRewards(ShooterResponse.Types.Rewards.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = builderForValue.Build();
            return this;
          }
          
          public Builder SetScore(long value) {
            PrepareBuilder();
            result.hasScore = true;
            result.score_ = value;
            return this;
          }
          
          public Builder SetWeapon1(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon1 = true;
            result.weapon1_ = value;
            return this;
          }
          
          public Builder SetWeapon1Levels(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon1Levels = true;
            result.weapon1Levels_ = value;
            return this;
          }
          
          public Builder SetWeapon2(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon2 = true;
            result.weapon2_ = value;
            return this;
          }
          
          public Builder SetWeapon2Levels(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon2Levels = true;
            result.weapon2Levels_ = value;
            return this;
          }
        }
        
        protected override ShooterResponse.Types.ShooterUser ThisMessage { 
          get { return this; }
        }

        /// <summary>
        /// Returns the cached byte count when present; otherwise CalcSerializedSize computes it.
        /// </summary>
        public override int SerializedSize {
          get { 
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        public override ShooterResponse.Types.ShooterUser DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        /// <summary>
        /// Ten fields, public_id through challengers, must be present; medal and medal_reward are
        /// optional. Example: a message with every field but challengers reports false.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasPublicId) return false;
            if (!hasName) return false;
            if (!hasLevel) return false;
            if (!hasRank) return false;
            if (!hasScore) return false;
            if (!hasWeapon1) return false;
            if (!hasWeapon1Levels) return false;
            if (!hasWeapon2) return false;
            if (!hasWeapon2Levels) return false;
            if (!hasChallengers) return false;
            // rewards is optional, but when present its own IsInitialized must also pass.
            if (HasRewards) {
              if (!Rewards.IsInitialized) return false;
            }
            return true;
          }
        }
        
        /// <summary>
        /// Prints fields in field-number order, with the same names as the wire field-name list,
        /// passing each has-flag along with the value.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("public_id", hasPublicId, PublicId, writer);
          PrintField("name", hasName, Name, writer);
          PrintField("level", hasLevel, Level, writer);
          PrintField("rank", hasRank, Rank, writer);
          PrintField("score", hasScore, Score, writer);
          PrintField("weapon1", hasWeapon1, Weapon1, writer);
          PrintField("weapon1_levels", hasWeapon1Levels, Weapon1Levels, writer);
          PrintField("weapon2", hasWeapon2, Weapon2, writer);
          PrintField("weapon2_levels", hasWeapon2Levels, Weapon2Levels, writer);
          PrintField("challengers", hasChallengers, Challengers, writer);
          PrintField("medal", hasMedal, Medal, writer);
          PrintField("medal_reward", hasMedalReward, MedalReward, writer);
          // Passes the raw rewards_ rather than the Rewards getter, so an unset rewards goes
          // through as null with its false flag instead of the empty default.
          PrintField("rewards", hasRewards, rewards_, writer);
        }
      }
    }
    
  }
  
}

#endregion Designer generated code
