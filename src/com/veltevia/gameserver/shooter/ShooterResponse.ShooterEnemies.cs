/*
 * Defines protocol buffer lite message types nested in ShooterResponse.Types: ShooterEnemies,
 * whose single repeated field 1 holds ShooterUser entries; ShooterUser, with thirteen
 * presence-tracked string, integer and nested Rewards fields; and part of the Rewards builder.
 * Each message type has a shared, frozen default instance. Builders start out pointing at that
 * instance and copy it through PrepareBuilder on their first write. BuildPartial then freezes the
 * result, so a built message is not changed by later edits. Parsing goes from ParseFrom through a
 * new builder's MergeFrom loop, which maps tags (or field names) to fields and passes anything
 * else to ParseUnknownField; encoded sizes are computed once and cached.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;
using global::com.veltevia.gameserver.shooter.Proto;

namespace com.veltevia.gameserver.shooter {
  
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {

    #region Nested types
    public static partial class Types {
      public sealed partial class Rewards : pb::GeneratedMessageLite<Rewards, Rewards.Builder> {

        public sealed partial class Builder : pb::GeneratedBuilderLite<Rewards, Builder> {
          /// <summary>
          /// Delegates to the two-argument overload with ExtensionRegistry.Empty, so no extensions
          /// are registered for this parse.
          /// </summary>
          public override Rewards.Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// A Rewards instance goes to the typed merge; any other message type is left to the base
          /// class's MergeFrom.
          /// </summary>
          public override Rewards.Builder MergeFrom(pb::IMessageLite other) {
            if (other is Rewards) {
              return MergeFrom((Rewards) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Reads tag after tag until the stream ends or an end-group tag appears. PrepareBuilder
          /// runs first so that appends land in a private, writable message. Repeated field 1 is
          /// appended, so parsing into a builder that already holds rewards concatenates the two
          /// lists rather than replacing one.
          /// </summary>
          public override Rewards.Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              
              // Name-keyed streams report tag 0 plus a field name. The name is binary-searched in
              // the sorted _rewardsFieldNames and swapped for the tag at the same index; an
              // unknown name goes straight to ParseUnknownField.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_rewardsFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardsFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              
              switch (tag) {
                // Tag 0 with no field name cannot be a real field, because field numbers start at
                // 1, so it is rejected.
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag closes an enclosing group, so the loop returns here without
                  // reading further.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), the length-delimited form each
                // Reward takes. Each Reward is parsed against Reward.DefaultInstance and appended
                // to result.reward_.
                case 10: {
                  input.ReadMessageArray(tag, field_name, result.reward_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.DefaultInstance, extensionRegistry);
                  break;
                }
              }
            }
            
            
            return this;
          }
          
          
          /// <summary>
          /// Copy-on-write: while result is the shared default or a message being cloned it must
          /// not be mutated, so a fresh Rewards is created and the old contents are merged into it.
          /// </summary>
          private Rewards PrepareBuilder() {
            if (resultIsReadOnly) {
              Rewards original = result;
              result = new Rewards();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          /// <summary>
          /// index must refer to an existing entry; a null value throws before PrepareBuilder
          /// copies anything.
          /// </summary>
          public Rewards.Builder SetReward(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.reward_[index] = value;
            return this;
          }
          /// <summary>
          /// Stores builderForValue.Build(), the message produced at this call, not the builder
          /// itself.
          /// </summary>
          public Rewards.Builder SetReward(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.reward_[index] = builderForValue.Build();
            return this;
          }
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
          }
          /// <summary>
          /// Asks the message being built directly; reading needs no private copy.
          /// </summary>
          public override bool IsInitialized {
            get {
              return result.IsInitialized;
            }
          }
          /// <summary>
          /// The base builder reaches the message through this property, so every access through it
          /// first forces the copy-on-write step.
          /// </summary>
          protected override Rewards MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          /// <summary>
          /// Reads straight from result without PrepareBuilder, since counting never mutates.
          /// </summary>
          public int RewardCount {
            get { return result.RewardCount; }
          }
          /// <summary>
          /// Calls PrepareBuilder because the returned list is writable, and a caller's edits must
          /// not reach a shared default or cloned message.
          /// </summary>
          public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> RewardList {
            get { return PrepareBuilder().reward_; }
          }
          protected override Rewards.Builder ThisBuilder {
            get { return this; }
          }
          
        }
      }
      
      /// <summary>
      /// Message with one repeated field, enemies (field 1), of ShooterUser entries; its list is
      /// frozen once built, and only its Builder writes to it.
      /// </summary>
      public sealed class ShooterEnemies : pb::GeneratedMessageLite<ShooterEnemies, ShooterEnemies.Builder> {

        #region Constructors and field accessors
        /// <summary>
        /// Private, so instances come only from the static default or through Builder.
        /// </summary>
        private ShooterEnemies() { }

        /// <summary>
        /// Builds the frozen empty instance that DefaultInstance returns and that every new Builder
        /// starts from.
        /// </summary>
        static ShooterEnemies() {
          defaultInstance = new ShooterEnemies().MakeReadOnly();
          // The comparison result is discarded; touching the static Descriptor member makes the
          // runtime initialize that descriptor class before this type is used.
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        public const int EnemiesFieldNumber = 1;
        /// <summary>
        /// Parallel to _shooterEnemiesFieldTags: the name at index i pairs with the tag at index i,
        /// and names must stay in ordinal order for the binary search in MergeFrom.
        /// </summary>
        private static readonly string[] _shooterEnemiesFieldNames = new string[] { "enemies" };
        /// <summary>
        /// 10 is field 1 with wire type 2, length-delimited: 1 &lt;&lt; 3 | 2.
        /// </summary>
        private static readonly uint[] _shooterEnemiesFieldTags = new uint[] { 10 };

        /// <summary>
        /// Starts empty; MakeReadOnly freezes it, after which only a builder's private copy can
        /// change.
        /// </summary>
        private pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> enemies_ = new pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser>();
        /// <summary>
        /// Hands out the list itself, not a copy; on a built message that list is frozen.
        /// </summary>
        public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> EnemiesList {
          get { return enemies_; }
        }
        public int EnemiesCount {
          get { return enemies_.Count; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser GetEnemies(int index) {
          return enemies_[index];
        }

        /// <summary>
        /// -1 marks the size as not yet computed; a real size is 0 or more.
        /// </summary>
        private int memoizedSerializedSize = -1;
        #endregion
        /// <summary>
        /// Each enemy adds its tag, a length prefix and its own encoded size. With no enemies the
        /// size is 0, and that is cached too, because 0 differs from the -1 sentinel.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) {
            return size;
          }
          
          size = 0;
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser element in EnemiesList) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, element);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// Each ParseFrom and ParseDelimitedFrom overload takes the same steps on a new builder:
        /// merge the input, then BuildParsed. The overloads differ only in input source and in
        /// whether an extension registry is passed.
        /// </summary>
        public static ShooterEnemies ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// The delimited form reads a length prefix first, so several messages can be read one
        /// after another from one stream.
        /// </summary>
        public static ShooterEnemies ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static ShooterEnemies ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Freezing the list lets BuildPartial hand out result while the builder keeps the same
        /// reference. Later builder edits go through PrepareBuilder and copy it instead of changing
        /// it.
        /// </summary>
        private ShooterEnemies MakeReadOnly() {
          enemies_.MakeReadOnly();
          return this;
        }
        
        /// <summary>
        /// CreateBuilder() starts from the default, while CreateBuilder(prototype) and ToBuilder
        /// share the given message and copy only on the first edit.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(ShooterEnemies prototype) {
          return new Builder(prototype);
        }
        
        
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::GeneratedBuilderLite<ShooterEnemies, Builder> {
          /// <summary>
          /// May be shared (the default or a prototype) while resultIsReadOnly is true; it becomes
          /// private to this builder after PrepareBuilder.
          /// </summary>
          private ShooterEnemies result;
          
          private bool resultIsReadOnly;
          
          /// <summary>
          /// No copy is made yet; the first mutating call copies from the default.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          
          /// <summary>
          /// Shares cloneFrom; marking it read-only keeps this builder from editing a message that
          /// others hold.
          /// </summary>
          internal Builder(ShooterEnemies cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          /// <summary>
          /// A read-only result can be shared by the clone as well. A writable one is merged into a
          /// new builder so the two builders never edit the same object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShooterEnemies) {
              return MergeFrom((ShooterEnemies) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Follows the same steps as the Rewards builder: it looks up named fields that arrive
          /// with tag 0, rejects a bare tag 0, returns on an end-group tag, and passes other
          /// unknown fields to ParseUnknownField. Enemies are appended, so merging two encoded
          /// messages concatenates their lists.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_shooterEnemiesFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shooterEnemiesFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              
              switch (tag) {
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                // Tag 10 is field 1 with wire type 2. Each occurrence holds one length-delimited
                // ShooterUser, which is parsed against its default instance and appended to
                // result.enemies_.
                case 10: {
                  input.ReadMessageArray(tag, field_name, result.enemies_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance, extensionRegistry);
                  break;
                }
              }
            }
            
            
            return this;
          }
          
          
          /// <summary>
          /// The flag is cleared before MergeFrom(original) because MergeFrom calls PrepareBuilder;
          /// with the flag still set, that call would start another copy and recurse without end.
          /// When original is the default instance, MergeFrom does nothing and the new empty
          /// message stays.
          /// </summary>
          private ShooterEnemies PrepareBuilder() {
            if (resultIsReadOnly) {
              ShooterEnemies original = result;
              result = new ShooterEnemies();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          /// <summary>
          /// Checks result as it stands, without copying.
          /// </summary>
          public override bool IsInitialized {
            get {
              return result.IsInitialized;
            }
          }
          
          protected override ShooterEnemies MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Drops any private copy and points back at the shared default; nothing is allocated.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A read-only result is either the default or an already frozen message, so it is
          /// returned as is. Otherwise the list is frozen and the flag set, so the message handed
          /// out stays unchanged and further edits on this builder copy it first.
          /// </summary>
          public override ShooterEnemies BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          /// <summary>
          /// The reference check against the default skips work when there is nothing to add.
          /// Incoming enemies are appended after the current ones and duplicates are kept: merging
          /// [a] into a builder holding [b] gives [b, a].
          /// </summary>
          public override Builder MergeFrom(ShooterEnemies other) {
            if (other != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance) {
              PrepareBuilder();
              if (other.enemies_.Count != 0) {
                result.enemies_.Add(other.enemies_);
              }
              
            }
            return this;
          }
          
          /// <summary>
          /// Like GetEnemies below, reads result without copying.
          /// </summary>
          public int EnemiesCount {
            get { return result.EnemiesCount; }
          }
          /// <summary>
          /// Returns the writable list, so PrepareBuilder runs first; callers may change it
          /// directly.
          /// </summary>
          public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> EnemiesList {
            get { return PrepareBuilder().enemies_; }
          }
          public ShooterResponse.Types.ShooterUser GetEnemies(int index) {
            return result.GetEnemies(index);
          }
          /// <summary>
          /// index must name an existing entry; a null value throws before any copy is made.
          /// </summary>
          public Builder SetEnemies(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.enemies_[index] = value;
            return this;
          }
          /// <summary>
          /// Stores builderForValue.Build(), the message produced at this call, not the builder.
          /// </summary>
          public Builder SetEnemies(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.enemies_[index] = builderForValue.Build();
            return this;
          }
          /// <summary>
          /// Appends at the end; null is refused before PrepareBuilder runs.
          /// </summary>
          public Builder AddEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.enemies_.Add(value);
            return this;
          }
          public Builder AddEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.enemies_.Add(builderForValue.Build());
            return this;
          }
          /// <summary>
          /// Passes the sequence to the list's Add overload, which appends the values in order
          /// after the existing entries.
          /// </summary>
          public Builder AddRangeEnemies(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> values) {
            PrepareBuilder();
            result.enemies_.Add(values);
            return this;
          }
          /// <summary>
          /// Copies first, so clearing never touches the shared default or a cloned prototype.
          /// </summary>
          public Builder ClearEnemies() {
            PrepareBuilder();
            result.enemies_.Clear();
            return this;
          }
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance; }
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          
        }
    /// <summary>
    /// Set once by the static constructor; new builders and Clear both point at this same object.
    /// </summary>
    private static readonly ShooterEnemies defaultInstance;
    public static ShooterEnemies DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override ShooterEnemies DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override ShooterEnemies ThisMessage {
      get { return this; }
    }
    
    public override bool IsInitialized {
      get {
        // The message counts as initialized only when every enemy is; an empty list counts as
        // initialized.
        foreach (ShooterUser element in EnemiesList) { if (!element.IsInitialized) return false; }
        return true;
      }
    }
    
    public override int SerializedSize {
      get { 
        // Uses the cached size when there is one, and otherwise fills the cache through
        // CalcSerializedSize.
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        return CalcSerializedSize();
      }
    }
    
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Reading SerializedSize first fills the size cache before any bytes are written.
      int size = SerializedSize;
      string[] field_names = _shooterEnemiesFieldNames;
      // Field 1 is written only when the list has entries, so an empty message writes nothing.
      // field_names[0], "enemies", supplies the name for name-keyed output.
      if (enemies_.Count > 0) {
        output.WriteMessageArray(1, field_names[0], enemies_);
      }
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      // The text form lists the enemies under the name "enemies".
      PrintField("enemies", enemies_, writer);
    }
    #region Object methods
    /// <summary>
    /// Lists are compared element by element in order, so [a, b] and [b, a] are not equal; a null
    /// or non-ShooterEnemies argument gives false.
    /// </summary>
    public override bool Equals(object obj) {
      ShooterEnemies other = obj as ShooterEnemies;
      if (other == null)
        return false;

      if (enemies_.Count != other.enemies_.Count) return false;
      for (int enemies_Index = 0; enemies_Index < enemies_.Count; enemies_Index++) {
        if (!enemies_[enemies_Index].Equals(other.enemies_[enemies_Index])) return false;
      }
      return true;
    }

    /// <summary>
    /// XOR-ing the type hash with each element hash ignores order and cancels equal pairs. So [a,
    /// b] and [b, a] hash the same, as do [a, a] and [], while equal messages still always get
    /// equal hashes.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      foreach(ShooterUser element in EnemiesList) {
        hash ^= element.GetHashCode();
      }
      return hash;
    }
    #endregion


        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class ShooterUser : pb::GeneratedMessageLite<ShooterUser, ShooterUser.Builder> {

          #region Constructors and field accessors
          private ShooterUser() { }

          /// <summary>
          /// Same pattern as ShooterEnemies: creates the frozen empty default and forces
          /// initialization of the descriptor class.
          /// </summary>
          static ShooterUser() {
            defaultInstance = new ShooterUser().MakeReadOnly();
            object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
          }
          private static readonly ShooterUser defaultInstance;
          /// <summary>
          /// Field numbers as they appear on the wire; each entry in _shooterUserFieldTags is
          /// (field number &lt;&lt; 3) | wire type.
          /// </summary>
          public const int PublicIdFieldNumber = 1;
          public const int NameFieldNumber = 2;
          public const int LevelFieldNumber = 3;
          public const int RankFieldNumber = 4;
          public const int ScoreFieldNumber = 5;
          public const int Weapon1FieldNumber = 6;
          public const int Weapon1LevelsFieldNumber = 7;
          public const int Weapon2FieldNumber = 8;
          public const int Weapon2LevelsFieldNumber = 9;
          public const int ChallengersFieldNumber = 10;
          public const int MedalFieldNumber = 11;
          public const int MedalRewardFieldNumber = 12;
          public const int RewardsFieldNumber = 13;
          /// <summary>
          /// Names are in ordinal order for the binary search in MergeFrom, and each pairs with the
          /// tag at the same index. For example, "challengers" pairs with 82 (10 &lt;&lt; 3 | 2,
          /// string), "level" with 24 (3 &lt;&lt; 3 | 0, varint) and "rewards" with 106 (13
          /// &lt;&lt; 3 | 2, embedded message).
          /// </summary>
          private static readonly string[] _shooterUserFieldNames = new string[] { "challengers", "level", "medal", "medal_reward", "name", "public_id", "rank", "rewards", "score", "weapon1", "weapon1_levels", "weapon2", "weapon2_levels" };
          private static readonly uint[] _shooterUserFieldTags = new uint[] { 82, 24, 88, 96, 18, 10, 32, 106, 40, 50, 58, 66, 74 };

          /// <summary>
          /// Each value field has a has-flag that alone decides presence: while unset, publicId_
          /// holds "" but is neither serialized nor compared in Equals.
          /// </summary>
          private bool hasPublicId;
          private string publicId_ = "";

          private bool hasName;
          private string name_ = "";

          private bool hasLevel;
          private int level_ = 0;

          private bool hasRank;
          private long rank_ = 0L;

          private bool hasScore;
          private long score_ = 0L;

          private bool hasWeapon1;
          private string weapon1_ = "";

          private bool hasWeapon1Levels;
          private string weapon1Levels_ = "";

          private bool hasWeapon2;
          private string weapon2_ = "";

          private bool hasWeapon2Levels;
          private string weapon2Levels_ = "";

          private bool hasChallengers;
          private string challengers_ = "";

          private bool hasMedal;
          private int medal_ = 0;

          private bool hasMedalReward;
          private int medalReward_ = 0;

          private bool hasRewards;
          /// <summary>
          /// Has no initializer, so it stays null until set; the size, equality and hash code read
          /// it only when hasRewards is true.
          /// </summary>
          private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards rewards_;

          /// <summary>
          /// -1 means not yet computed, as in ShooterEnemies.
          /// </summary>
          private int memoizedSerializedSize = -1;
          #endregion
          /// <summary>
          /// Adds only the fields whose has-flag is set, each as a tag plus its encoded value;
          /// strings and Rewards also get a length prefix. For example, Level = 5 alone gives 2
          /// bytes: one tag byte (24) and one varint byte. A negative int32 value takes 10 bytes as
          /// a varint.
          /// </summary>
          private int CalcSerializedSize() {
            int size = memoizedSerializedSize;
            if (size != -1) {
              return size;
            }
            
            size = 0;
            if (hasPublicId) {
              size += pb::CodedOutputStream.ComputeStringSize(1, PublicId);
            }
            if (hasName) {
              size += pb::CodedOutputStream.ComputeStringSize(2, Name);
            }
            if (hasLevel) {
              size += pb::CodedOutputStream.ComputeInt32Size(3, Level);
            }
            if (hasRank) {
              size += pb::CodedOutputStream.ComputeInt64Size(4, Rank);
            }
            if (hasScore) {
              size += pb::CodedOutputStream.ComputeInt64Size(5, Score);
            }
            if (hasWeapon1) {
              size += pb::CodedOutputStream.ComputeStringSize(6, Weapon1);
            }
            if (hasWeapon1Levels) {
              size += pb::CodedOutputStream.ComputeStringSize(7, Weapon1Levels);
            }
            if (hasWeapon2) {
              size += pb::CodedOutputStream.ComputeStringSize(8, Weapon2);
            }
            if (hasWeapon2Levels) {
              size += pb::CodedOutputStream.ComputeStringSize(9, Weapon2Levels);
            }
            if (hasChallengers) {
              size += pb::CodedOutputStream.ComputeStringSize(10, Challengers);
            }
            if (hasMedal) {
              size += pb::CodedOutputStream.ComputeInt32Size(11, Medal);
            }
            if (hasMedalReward) {
              size += pb::CodedOutputStream.ComputeInt32Size(12, MedalReward);
            }
            if (hasRewards) {
              size += pb::CodedOutputStream.ComputeMessageSize(13, Rewards);
            }
            memoizedSerializedSize = size;
            return size;
          }
          /// <summary>
          /// Takes the same merge-then-BuildParsed steps as the ShooterEnemies parsers; only byte
          /// string, byte array, delimited stream and coded stream inputs are offered here.
          /// </summary>
          public static ShooterUser ParseFrom(pb::ByteString data) {
            return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
          }
          public static ShooterUser ParseFrom(byte[] data) {
            return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
          }
          public static ShooterUser ParseDelimitedFrom(global::System.IO.Stream input) {
            return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
          }
          public static ShooterUser ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
            return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
          }
          public static ShooterUser ParseFrom(pb::ICodedInputStream input) {
            return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
          }
          /// <summary>
          /// ShooterUser has no list field to freeze, so becoming read-only needs no work and the
          /// instance itself is returned.
          /// </summary>
          private ShooterUser MakeReadOnly() {
            return this;
          }
          
          public static Builder CreateBuilder() { return new Builder(); }
          public override Builder CreateBuilderForType() { return new Builder(); }
          public static Builder CreateBuilder(ShooterUser prototype) {
            return new Builder(prototype);
          }
          
          #region Object methods
          public override bool Equals(object obj) {
            ShooterUser other = obj as ShooterUser;
            if (other == null) return false;
            // Presence is compared before value, so a field set to "" or 0 is not equal to the
            // same field left unset. Rewards are compared with Rewards.Equals only when both sides
            // have them.
            if (hasPublicId != other.hasPublicId || (hasPublicId && !publicId_.Equals(other.publicId_))) return false;
            if (hasName != other.hasName || (hasName && !name_.Equals(other.name_))) return false;
            if (hasLevel != other.hasLevel || (hasLevel && !level_.Equals(other.level_))) return false;
            if (hasRank != other.hasRank || (hasRank && !rank_.Equals(other.rank_))) return false;
            if (hasScore != other.hasScore || (hasScore && !score_.Equals(other.score_))) return false;
            if (hasWeapon1 != other.hasWeapon1 || (hasWeapon1 && !weapon1_.Equals(other.weapon1_))) return false;
            if (hasWeapon1Levels != other.hasWeapon1Levels || (hasWeapon1Levels && !weapon1Levels_.Equals(other.weapon1Levels_))) return false;
            if (hasWeapon2 != other.hasWeapon2 || (hasWeapon2 && !weapon2_.Equals(other.weapon2_))) return false;
            if (hasWeapon2Levels != other.hasWeapon2Levels || (hasWeapon2Levels && !weapon2Levels_.Equals(other.weapon2Levels_))) return false;
            if (hasChallengers != other.hasChallengers || (hasChallengers && !challengers_.Equals(other.challengers_))) return false;
            if (hasMedal != other.hasMedal || (hasMedal && !medal_.Equals(other.medal_))) return false;
            if (hasMedalReward != other.hasMedalReward || (hasMedalReward && !medalReward_.Equals(other.medalReward_))) return false;
            if (hasRewards != other.hasRewards || (hasRewards && !rewards_.Equals(other.rewards_))) return false;
            return true;
          }

          public override int GetHashCode() {
            // XOR over the present fields only. Level set to 0 adds 0.GetHashCode(), which is 0,
            // so it hashes like an unset Level even though Equals tells the two apart.
            int hash = GetType().GetHashCode();
            if (hasPublicId) hash ^= publicId_.GetHashCode();
            if (hasName) hash ^= name_.GetHashCode();
            if (hasLevel) hash ^= level_.GetHashCode();
            if (hasRank) hash ^= rank_.GetHashCode();
            if (hasScore) hash ^= score_.GetHashCode();
            if (hasWeapon1) hash ^= weapon1_.GetHashCode();
            if (hasWeapon1Levels) hash ^= weapon1Levels_.GetHashCode();
            if (hasWeapon2) hash ^= weapon2_.GetHashCode();
            if (hasWeapon2Levels) hash ^= weapon2Levels_.GetHashCode();
            if (hasChallengers) hash ^= challengers_.GetHashCode();
            if (hasMedal) hash ^= medal_.GetHashCode();
            if (hasMedalReward) hash ^= medalReward_.GetHashCode();
            if (hasRewards) hash ^= rewards_.GetHashCode();
            return hash;
          }
          #endregion
          
        }
    }
    #endregion
    
  }
  
}

#endregion

#pragma warning restore 1591, 0612
