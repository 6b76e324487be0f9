/*
 * Defines immutable protocol-buffer lite messages for reward data nested under ShooterResponse,
 * together with the builders that assemble them. RewardInfo carries an icon, title, contents text,
 * a rank range and a nested Rewards message; RewardInfos carries three 64-bit times and a repeated
 * list of RewardInfo; a Reward builder fills item id, title, icon and count. Each builder holds a
 * result instance plus a read-only flag, and it copies that instance on the first write after it
 * has been shared, so a built message does not change afterwards. Parsing goes through MergeFrom
 * on a coded stream, which maps wire tags or field names to fields, and writing goes through
 * WriteTo, which first memoizes the serialized size. Each field keeps a has-flag beside its value,
 * and Equals, GetHashCode, IsInitialized and serialization look only at fields whose flag is set.
 */
using pb = global::Google.ProtocolBuffers;

namespace com.veltevia.gameserver.shooter {
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    #region Nested types
    public static partial class Types {
      public sealed partial class Reward : pb::GeneratedMessageLite<Reward, Reward.Builder> {
        public sealed partial class Builder : pb::GeneratedBuilderLite<Reward, Builder> {

          public override Reward DefaultInstanceForType {
            get { return com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.DefaultInstance; }
          }
          /// <summary>
          /// Each Has property reports the presence flag on the message under construction; a Set
          /// call or reading the field from a stream sets that flag, so a field explicitly set to
          /// its default value still reports true.
          /// </summary>
          public bool HasItemCount {
            get { return result.hasItemCount; }
          }
          public bool HasItemIcon {
            get { return result.hasItemIcon; }
          }
          public bool HasItemId {
            get { return result.hasItemId; }
          }
          public bool HasItemTitle {
            get { return result.hasItemTitle; }
          }
          public override bool IsInitialized {
            get {
              return result.IsInitialized;
            }
          }
          /// <summary>
          /// Property setters route through the Set methods, so the string properties reject null
          /// in the same way.
          /// </summary>
          public int ItemCount {
            get { return result.ItemCount; }
            set { SetItemCount(value); }
          }
          public string ItemIcon {
            get { return result.ItemIcon; }
            set { SetItemIcon(value); }
          }
          public string ItemId {
            get { return result.ItemId; }
            set { SetItemId(value); }
          }
          public string ItemTitle {
            get { return result.ItemTitle; }
            set { SetItemTitle(value); }
          }
          /// <summary>
          /// Reading the message being built forces a private copy first, so a caller that changes
          /// it cannot reach a shared or default instance.
          /// </summary>
          protected override Reward MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          protected override Builder ThisBuilder {
            get { return this; }
          }
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // A zero tag with a field name comes from input that identifies fields by name. The
              // name is found by ordinal binary search in the sorted name table and replaced by
              // the tag at the same index in the tag table; an unknown name goes to
              // ParseUnknownField and is skipped.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_rewardFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              // Wire tags are field number * 8 + wire type: 10 is field 1 length-delimited (item
              // id), 18 is field 2 (title), 26 is field 3 (icon), and 32 is field 4 as a varint
              // (count).
              switch (tag) {
                case 0: {
                  // A zero tag without a name is never valid on the wire, so parsing stops with an
                  // exception.
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag means this message was embedded as a group and its end has
                  // been reached, so control returns without reading further fields.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  // ReadString fills the field by reference and returns whether a value was read,
                  // and that result becomes the presence flag; a field repeated in the stream
                  // overwrites the earlier value.
                  result.hasItemId = input.ReadString(ref result.itemId_);
                  break;
                }
                case 18: {
                  result.hasItemTitle = input.ReadString(ref result.itemTitle_);
                  break;
                }
                case 26: {
                  result.hasItemIcon = input.ReadString(ref result.itemIcon_);
                  break;
                }
                case 32: {
                  result.hasItemCount = input.ReadInt32(ref result.itemCount_);
                  break;
                }
              }
            }

            return this;
          }
          /// <summary>
          /// Copy-on-write: while result is shared, the first change swaps in a fresh message and
          /// copies the old fields into it. The flag is cleared before MergeFrom because MergeFrom
          /// itself calls PrepareBuilder and would otherwise start the copy again.
          /// </summary>
          private Reward PrepareBuilder() {
            if (resultIsReadOnly) {
              Reward original = result;
              result = new Reward();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }

          /// <summary>
          /// Int setters need no null check; any int, including zero and negatives, is stored and
          /// marked present.
          /// </summary>
          public Builder SetItemCount(int value) {
            PrepareBuilder();
            result.hasItemCount = true;
            result.itemCount_ = value;
            return this;
          }
          public Builder SetItemIcon(string value) {
            // Null is rejected before PrepareBuilder runs, so a failed call leaves a shared result
            // untouched and makes no copy.
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemIcon = true;
            result.itemIcon_ = value;
            return this;
          }
          public Builder SetItemId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemId = true;
            result.itemId_ = value;
            return this;
          }
          public Builder SetItemTitle(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemTitle = true;
            result.itemTitle_ = value;
            return this;
          }
        }
      }
      /// <summary>
      /// RewardInfo has six fields that IsInitialized treats as required; RankMin and RankMax are
      /// plain ints, and no order between them is enforced here.
      /// </summary>
      public sealed class RewardInfo : pb::GeneratedMessageLite<RewardInfo, RewardInfo.Builder> {
        public sealed class Builder : pb::GeneratedBuilderLite<RewardInfo, Builder> {
          /// <summary>
          /// The message being filled; it may be shared with other holders while resultIsReadOnly
          /// is true.
          /// </summary>
          private RewardInfo result;
          /// <summary>
          /// True while result must not be changed in place; every Set, Clear and Merge method
          /// first calls PrepareBuilder to take a private copy.
          /// </summary>
          private bool resultIsReadOnly;
          
          /// <summary>
          /// A new builder starts on the shared default instance and copies it only when something
          /// is written.
          /// </summary>
          public Builder() {
            result = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance;
            resultIsReadOnly = true;
          }
          /// <summary>
          /// Wraps an existing message without copying it; ToBuilder uses this, and so does Clone
          /// when nothing has been changed.
          /// </summary>
          internal Builder(RewardInfo cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          /// <summary>
          /// Returns the current message without checking required fields. Marking it read-only
          /// hands it to the caller, and the next change through this builder copies it first, so
          /// the returned message keeps its values; two calls with no change between them return
          /// the same instance.
          /// </summary>
          public override RewardInfo BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          /// <summary>
          /// Resets to the default instance without allocating; a previously built result stays as
          /// it is for whoever holds it.
          /// </summary>
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder Clear() {
            result = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// Each Clear method drops the presence flag and restores the field default ("" for
          /// strings, 0 for ints); afterwards IsInitialized reports false, because it requires all
          /// six fields.
          /// </summary>
          public Builder ClearContents() {
            PrepareBuilder();
            result.hasContents = false;
            result.contents_ = "";
            return this;
          }
          public Builder ClearIcon() {
            PrepareBuilder();
            result.hasIcon = false;
            result.icon_ = "";
            return this;
          }
          public Builder ClearRankMax() {
            PrepareBuilder();
            result.hasRankMax = false;
            result.rankMax_ = 0;
            return this;
          }
          public Builder ClearRankMin() {
            PrepareBuilder();
            result.hasRankMin = false;
            result.rankMin_ = 0;
            return this;
          }
          /// <summary>
          /// Clearing rewards stores null, and the Rewards getter then falls back to the Rewards
          /// default instance.
          /// </summary>
          public Builder ClearRewards() {
            PrepareBuilder();
            result.hasRewards = false;
            result.rewards_ = null;
            return this;
          }
          public Builder ClearTitle() {
            PrepareBuilder();
            result.hasTitle = false;
            result.title_ = "";
            return this;
          }
          /// <summary>
          /// An unchanged builder shares its read-only result with the clone; a changed one is
          /// copied into a new builder so the two can diverge independently.
          /// </summary>
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            }
            return new Builder().MergeFrom(result);
          }
          /// <summary>
          /// Each scalar set in other overwrites this builder's value, fields absent in other are
          /// left alone, and rewards are combined through MergeRewards instead of replaced. Merging
          /// the default instance returns at once and makes no copy.
          /// </summary>
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder MergeFrom(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasIcon) {
              Icon = other.Icon;
            }
            if (other.HasTitle) {
              Title = other.Title;
            }
            if (other.HasContents) {
              Contents = other.Contents;
            }
            if (other.HasRankMin) {
              RankMin = other.RankMin;
            }
            if (other.HasRankMax) {
              RankMax = other.RankMax;
            }
            if (other.HasRewards) {
              MergeRewards(other.Rewards);
            }
            return this;
          }
          /// <summary>
          /// Parses with an empty extension registry.
          /// </summary>
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          /// <summary>
          /// Messages of any other type are handed to the base class merge.
          /// </summary>
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder MergeFrom(pb::IMessageLite other) {
            if (other is global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo) {
              return MergeFrom((global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          /// <summary>
          /// Tags here: 10, 18 and 26 are fields 1 to 3 as length-delimited strings, 32 and 40 are
          /// fields 4 and 5 as varints, and 50 (6*8+2) is field 6, a length-delimited nested
          /// Rewards.
          /// </summary>
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // The name lookup relies on _rewardInfoFieldNames being sorted ordinally and aligned
              // index by index with _rewardInfoFieldTags.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_rewardInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardInfoFieldTags[field_ordinal];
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
                case 10: {
                  result.hasIcon = input.ReadString(ref result.icon_);
                  break;
                }
                case 18: {
                  result.hasTitle = input.ReadString(ref result.title_);
                  break;
                }
                case 26: {
                  result.hasContents = input.ReadString(ref result.contents_);
                  break;
                }
                case 32: {
                  result.hasRankMin = input.ReadInt32(ref result.rankMin_);
                  break;
                }
                case 40: {
                  result.hasRankMax = input.ReadInt32(ref result.rankMax_);
                  break;
                }
                case 50: {
                  // A nested Rewards occurrence is merged into any Rewards already present, so a
                  // field split across several occurrences combines. BuildPartial does not check
                  // required fields, so incomplete nested data is still kept here.
                  global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder();
                  if (result.hasRewards) {
                    subBuilder.MergeFrom(Rewards);
                  }
                  input.ReadMessage(subBuilder, extensionRegistry);
                  Rewards = subBuilder.BuildPartial();
                  break;
                }
              }
            }

            return this;
          }
          /// <summary>
          /// If a non-default Rewards is already present, the two are combined through a Rewards
          /// builder; otherwise value is stored directly. For example, after SetRewards(a),
          /// MergeRewards(b) stores a combination of a and b, while on a fresh builder it stores b
          /// itself.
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
          private RewardInfo PrepareBuilder() {
            if (resultIsReadOnly) {
              RewardInfo original = result;
              result = new RewardInfo();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          public Builder SetContents(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasContents = true;
            result.contents_ = value;
            return this;
          }
          public Builder SetIcon(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasIcon = true;
            result.icon_ = value;
            return this;
          }
          public Builder SetRankMax(int value) {
            PrepareBuilder();
            result.hasRankMax = true;
            result.rankMax_ = value;
            return this;
          }
          public Builder SetRankMin(int value) {
            PrepareBuilder();
            result.hasRankMin = true;
            result.rankMin_ = value;
            return this;
          }
          /// <summary>
          /// Replaces any existing rewards outright, unlike MergeRewards.
          /// </summary>
          public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = value;
            return this;
          }
          /// <summary>
          /// Builds the nested message at call time and stores the result.
          /// </summary>
          public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = builderForValue.Build();
            return this;
          }
          public Builder SetTitle(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasTitle = true;
            result.title_ = value;
            return this;
          }
          
          public string Contents {
            get { return result.Contents; }
            set { SetContents(value); }
          }
          public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance; }
          }
          public bool HasContents {
            get { return result.hasContents; }
          }
          public bool HasIcon {
            get { return result.hasIcon; }
          }
          public bool HasRankMax {
            get { return result.hasRankMax; }
          }
          public bool HasRankMin {
            get { return result.hasRankMin; }
          }
          public bool HasRewards {
            get { return result.hasRewards; }
          }
          public bool HasTitle {
            get { return result.hasTitle; }
          }
          public string Icon {
            get { return result.Icon; }
            set { SetIcon(value); }
          }
          /// <summary>
          /// Delegates to the message's required-field check, so a caller can test readiness before
          /// building.
          /// </summary>
          public override bool IsInitialized {
            get {
              return result.IsInitialized;
            }
          }
          protected override RewardInfo MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          public int RankMax {
            get { return result.RankMax; }
            set { SetRankMax(value); }
          }
          public int RankMin {
            get { return result.RankMin; }
            set { SetRankMin(value); }
          }
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
            get { return result.Rewards; }
            set { SetRewards(value); }
          }
          protected override Builder ThisBuilder {
            get { return this; }
          }
          public string Title {
            get { return result.Title; }
            set { SetTitle(value); }
          }
        }
        /// <summary>
        /// Private, so instances come only from builders and the static default instance.
        /// </summary>
        private RewardInfo() {
        }
        /// <summary>
        /// Reading the descriptor property runs the static initialization of Proto.ShooterResponse
        /// before this type is used; the comparison result is discarded.
        /// </summary>
        static RewardInfo() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        
        /// <summary>
        /// These are wire field numbers, and each tag is number*8 plus wire type; for example
        /// Rewards gives 6*8+2 = 50.
        /// </summary>
        public const int ContentsFieldNumber = 3;
        public const int IconFieldNumber = 1;
        public const int RankMaxFieldNumber = 5;
        public const int RankMinFieldNumber = 4;
        public const int RewardsFieldNumber = 6;
        public const int TitleFieldNumber = 2;
        /// <summary>
        /// The names are sorted ordinally for Array.BinarySearch in MergeFrom, and
        /// _rewardInfoFieldTags holds each name's tag at the same index, so the two arrays must be
        /// reordered together.
        /// </summary>
        private static readonly string[] _rewardInfoFieldNames = new string[] { "contents", "icon", "rank_max", "rank_min", "rewards", "title" };
        private static readonly uint[] _rewardInfoFieldTags = new uint[] { 26, 10, 40, 32, 50, 18 };
        
        /// <summary>
        /// Each field pairs a presence flag with its value; strings start as "" so their getters do
        /// not return null.
        /// </summary>
        private bool hasContents;
        private string contents_ = "";
        public bool HasContents {
          get { return hasContents; }
        }
        public string Contents {
          get { return contents_; }
        }
        
        private bool hasIcon;
        private string icon_ = "";
        public bool HasIcon {
          get { return hasIcon; }
        }
        public string Icon {
          get { return icon_; }
        }
        
        private bool hasRankMax;
        private int rankMax_;
        public bool HasRankMax {
          get { return hasRankMax; }
        }
        public int RankMax {
          get { return rankMax_; }
        }
        
        private bool hasRankMin;
        private int rankMin_;
        public bool HasRankMin {
          get { return hasRankMin; }
        }
        public int RankMin {
          get { return rankMin_; }
        }
        
        /// <summary>
        /// rewards_ stays null until it is set; the getter substitutes the Rewards default
        /// instance.
        /// </summary>
        private bool hasRewards;
        private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards rewards_;
        public bool HasRewards {
          get { return hasRewards; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
          get { return rewards_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
        }
        
        private bool hasTitle;
        private string title_ = "";
        public bool HasTitle {
          get { return hasTitle; }
        }
        public string Title {
          get { return title_; }
        }
        
        /// <summary>
        /// All six fields must be present and the nested Rewards must itself be initialized; for
        /// example, a message with everything set except rank_max returns false.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasIcon) return false;
            if (!hasTitle) return false;
            if (!hasContents) return false;
            if (!hasRankMin) return false;
            if (!hasRankMax) return false;
            if (!hasRewards) return false;
            if (!Rewards.IsInitialized) return false;
            return true;
          }
        }
        
        /// <summary>
        /// The size is computed and memoized first. Fields are written in field-number order, and
        /// field_names indexes the sorted name array: 1 is icon, 5 title, 0 contents, 3 rank_min, 2
        /// rank_max, 4 rewards.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          CalcSerializedSize();
          string[] field_names = _rewardInfoFieldNames;
          if (hasIcon) {
            output.WriteString(1, field_names[1], Icon);
          }
          if (hasTitle) {
            output.WriteString(2, field_names[5], Title);
          }
          if (hasContents) {
            output.WriteString(3, field_names[0], Contents);
          }
          if (hasRankMin) {
            output.WriteInt32(4, field_names[3], RankMin);
          }
          if (hasRankMax) {
            output.WriteInt32(5, field_names[2], RankMax);
          }
          if (hasRewards) {
            output.WriteMessage(6, field_names[4], Rewards);
          }
        }
        
        /// <summary>
        /// -1 means the size has not been computed yet; once computed it stays cached for the life
        /// of the instance, which relies on the message not changing after it is built.
        /// </summary>
        private int memoizedSerializedSize = -1;
        /// <summary>
        /// Each present field adds its tag plus its payload size; for example, icon "ab" costs 1
        /// tag byte + 1 length byte + 2 data bytes = 4.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          if (hasIcon) {
            size += pb::CodedOutputStream.ComputeStringSize(1, Icon);
          }
          if (hasTitle) {
            size += pb::CodedOutputStream.ComputeStringSize(2, Title);
          }
          if (hasContents) {
            size += pb::CodedOutputStream.ComputeStringSize(3, Contents);
          }
          if (hasRankMin) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, RankMin);
          }
          if (hasRankMax) {
            size += pb::CodedOutputStream.ComputeInt32Size(5, RankMax);
          }
          if (hasRewards) {
            size += pb::CodedOutputStream.ComputeMessageSize(6, Rewards);
          }
          memoizedSerializedSize = size;
          return size;
        }
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            return size != -1 ? size : CalcSerializedSize();
          }
        }
        
        /// <summary>
        /// Every ParseFrom overload starts from a fresh builder, so no earlier state leaks into the
        /// result; the registry overloads pass the extension registry on to field parsing.
        /// </summary>
        public static RewardInfo ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
        }
        public static RewardInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static RewardInfo ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
        }
        public static RewardInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static RewardInfo ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
        }
        public static RewardInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
        }
        /// <summary>
        /// The delimited variants first read a length prefix, so several messages can follow one
        /// another in one stream.
        /// </summary>
        public static RewardInfo ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder()).MergeDelimitedFrom(input).BuildParsed();
        }
        public static RewardInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        public static RewardInfo ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
        }
        public static RewardInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
        }
        /// <summary>
        /// RewardInfo holds no lists to freeze, so this only returns the same instance.
        /// </summary>
        private RewardInfo MakeReadOnly() {
          return this;
        }
        
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(RewardInfo prototype) {
          return new Builder(prototype);
        }
        /// <summary>
        /// The new builder wraps this instance read-only, so editing through it copies first and
        /// leaves this message unchanged.
        /// </summary>
        public override Builder ToBuilder() { return CreateBuilder(this); }
        
        /// <summary>
        /// The shared empty message with every field unset; MergeFrom and Clear use it as a
        /// sentinel.
        /// </summary>
        static RewardInfo defaultInstance = new RewardInfo().MakeReadOnly();
        public static RewardInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override RewardInfo ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Presence must match for each field, and values are compared only where present, so an
        /// explicitly set empty icon differs from an unset one even though both read as "".
        /// </summary>
        public override bool Equals(object obj) {
          global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo other = obj as global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo;
          if (other == null) return false;
          if (hasIcon != other.hasIcon || (hasIcon && !icon_.Equals(other.icon_))) return false;
          if (hasTitle != other.hasTitle || (hasTitle && !title_.Equals(other.title_))) return false;
          if (hasContents != other.hasContents || (hasContents && !contents_.Equals(other.contents_))) return false;
          if (hasRankMin != other.hasRankMin || (hasRankMin && !rankMin_.Equals(other.rankMin_))) return false;
          if (hasRankMax != other.hasRankMax || (hasRankMax && !rankMax_.Equals(other.rankMax_))) return false;
          if (hasRewards != other.hasRewards || (hasRewards && !rewards_.Equals(other.rewards_))) return false;
          return true;
        }
        
        /// <summary>
        /// XOR of the type hash with each present value; equal messages have the same present
        /// fields and values, so they hash alike, and XOR makes the order of fields irrelevant.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasIcon) hash ^= icon_.GetHashCode();
          if (hasTitle) hash ^= title_.GetHashCode();
          if (hasContents) hash ^= contents_.GetHashCode();
          if (hasRankMin) hash ^= rankMin_.GetHashCode();
          if (hasRankMax) hash ^= rankMax_.GetHashCode();
          if (hasRewards) hash ^= rewards_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Fields print in field-number order under their wire names, and each has-flag is passed
        /// along with its value.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("icon", hasIcon, icon_, writer);
          PrintField("title", hasTitle, title_, writer);
          PrintField("contents", hasContents, contents_, writer);
          PrintField("rank_min", hasRankMin, rankMin_, writer);
          PrintField("rank_max", hasRankMax, rankMax_, writer);
          PrintField("rewards", hasRewards, rewards_, writer);
        }
      }
      public sealed partial class RewardInfos : pb::GeneratedMessageLite<RewardInfos, RewardInfos.Builder> {
        /// <summary>
        /// RewardInfos tags: 8, 16 and 24 are varints for fields 1 to 3, and 34 is field 4,
        /// length-delimited, once per list element.
        /// </summary>
        public const int CurrentTimeFieldNumber = 3;
        public const int EndTimeFieldNumber = 2;
        public const int RewardInfoFieldNumber = 4;
        public const int StartTimeFieldNumber = 1;
        /// <summary>
        /// Sorted ordinally for name lookup by binary search and aligned by index with
        /// _rewardInfosFieldTags.
        /// </summary>
        private static readonly string[] _rewardInfosFieldNames = new string[] { "currentTime", "endTime", "rewardInfo", "startTime" };
        private static readonly uint[] _rewardInfosFieldTags = new uint[] { 24, 16, 34, 8 };
        private long currentTime_;
        private static readonly RewardInfos defaultInstance;
        private long endTime_;
        private bool hasCurrentTime;
        private bool hasEndTime;
        private bool hasStartTime;
        private int memoizedSerializedSize = -1;
        /// <summary>
        /// Backing list for the repeated field; it starts empty, so an unset list adds nothing to
        /// the size.
        /// </summary>
        private Google.ProtocolBuffers.Collections.PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> rewardInfo_ = new Google.ProtocolBuffers.Collections.PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo>();
        private long startTime_;

        private RewardInfos() {
        }
        /// <summary>
        /// Each list element adds its own tag, length prefix and body through ComputeMessageSize,
        /// so two elements add two tagged entries and an empty list adds 0; the total is cached as
        /// in RewardInfo.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) {
            return size;
          }
          size = 0;
          if (hasStartTime) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, StartTime);
          }
          if (hasEndTime) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(2, EndTime);
          }
          if (hasCurrentTime) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(3, CurrentTime);
          }
          using (global::System.Collections.Generic.IEnumerator<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> enumerator = RewardInfoList.GetEnumerator()) {
            while (enumerator.MoveNext()) {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo current = enumerator.Current;
              size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, current);
            }
          }
          memoizedSerializedSize = size;
          return size;
        }
        public static RewardInfos.Builder CreateBuilder() {
          return new RewardInfos.Builder();
        }
        public static RewardInfos.Builder CreateBuilder(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos prototype) {
          return new RewardInfos.Builder(prototype);
        }
        public override RewardInfos.Builder CreateBuilderForType() {
          return new RewardInfos.Builder();
        }
        /// <summary>
        /// The default instance is created before the descriptor is touched; static field
        /// initializers such as the name and tag tables have already run before this body.
        /// </summary>
        static RewardInfos() {
          defaultInstance = new global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos().MakeReadOnly();
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
      }
    }
    #endregion
    
  }
}
