/*
 * Defines two small protocol buffer lite messages, Consume and Reward, nested in
 * ShooterResponse.Types, and adds presence and value accessors to ShooterResponse.Builder that
 * read straight from the builder's current result. Each message keeps a has-flag beside every
 * field value. Serialization, size, hashing, equality and printing look at a field only when its
 * flag is set, and IsInitialized requires every field to be present. The builders use
 * copy-on-write: a builder shares the message it started from until the first change, when
 * PrepareBuilder copies that message into a fresh private instance. BuildPartial hands that
 * instance out and marks it read-only again. Parsing creates a builder, runs MergeFrom over the
 * input, then calls BuildParsed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterResponse, Builder> {

      /// <summary>
      /// These Has* getters read the presence flag of the current result directly, without
      /// PrepareBuilder, so querying never forces a copy of a shared message.
      /// </summary>
      public bool HasCode {
        get { return result.hasCode; }
      }
      public bool HasConsume {
        get { return result.hasConsume; }
      }
      public bool HasEnemies {
        get { return result.hasEnemies; }
      }
      public bool HasPlayer {
        get { return result.hasPlayer; }
      }
      public bool HasRewardInfos {
        get { return result.hasRewardInfos; }
      }
      public bool HasRewardRank {
        get { return result.hasRewardRank; }
      }
      public bool HasRewards {
        get { return result.hasRewards; }
      }
      public bool HasSession {
        get { return result.hasSession; }
      }
      public bool HasShopItems {
        get { return result.hasShopItems; }
      }
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      /// <summary>
      /// Goes through PrepareBuilder so that base-class code asking for the message always gets a
      /// private, writable instance rather than a shared one.
      /// </summary>
      protected override ShooterResponse MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Reads come from the current result without copying; writes go through the Set method
      /// instead of touching the result's fields.
      /// </summary>
      public ShooterResponse.Types.ShooterUser Player {
        get { return result.Player; }
        set { SetPlayer(value); }
      }
      public ShooterResponse.Types.RewardInfos RewardInfos {
        get { return result.RewardInfos; }
        set { SetRewardInfos(value); }
      }
      public long RewardRank {
        get { return result.RewardRank; }
        set { SetRewardRank(value); }
      }
      public ShooterResponse.Types.Rewards Rewards {
        get { return result.Rewards; }
        set { SetRewards(value); }
      }
      public string Session {
        get { return result.Session; }
        set { SetSession(value); }
      }
      public ShooterResponse.Types.ShopItems ShopItems {
        get { return result.ShopItems; }
        set { SetShopItems(value); }
      }
      /// <summary>
      /// Returning this lets fluent methods inherited from the base class return the concrete
      /// builder type.
      /// </summary>
      protected override ShooterResponse.Builder ThisBuilder {
        get { return this; }
      }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCode("ProtoGen", "2.4.1.555"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGenerated()]
    public static partial class Types {
    /// <summary>
    /// An immutable-once-built message with three required fields: a string item id, an int32 item
    /// count and a bool done flag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("ProtoGen", "2.4.1.555"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGenerated()]
      public sealed class Consume : pb::GeneratedMessageLite<Consume, Consume.Builder> {
        /// <summary>
        /// Shared empty instance with every flag false; new builders start from it, and MergeFrom
        /// skips it by reference comparison.
        /// </summary>
        private static readonly Consume defaultInstance = new Consume().MakeReadOnly();
      /// <summary>
      /// Names are kept in ordinal sorted order so the parser can binary-search them; entry i pairs
      /// with the tag at index i of _consumeFieldTags.
      /// </summary>
      private static readonly string[] _consumeFieldNames = new string[] { "done", "item_count", "item_id" };
      /// <summary>
      /// Wire tags are field number shifted left three bits plus wire type: done is 3&lt;&lt;3|0 =
      /// 24, item_count is 2&lt;&lt;3|0 = 16, item_id is 1&lt;&lt;3|2 = 10 (length-delimited).
      /// </summary>
      private static readonly uint[] _consumeFieldTags = new uint[] { 24, 16, 10 };
      
      /// <summary>
      /// itemId_ starts as "" so ItemId never returns null, even when HasItemId is false.
      /// </summary>
      public const int ItemIdFieldNumber = 1;
        private bool hasItemId;
        private string itemId_ = "";
        
        public const int ItemCountFieldNumber = 2;
        private bool hasItemCount;
        private int itemCount_;
        
        public const int DoneFieldNumber = 3;
        private bool hasDone;
        private bool done_;
        
      /// <summary>
      /// -1 means the size has not been computed yet; once cached it is reused, so field values
      /// must not change after the first size request.
      /// </summary>
      private int memoizedSerializedSize = -1;
      
      /// <summary>
      /// Private, so instances come only from DefaultInstance or from a builder.
      /// </summary>
      private Consume() {}
      
      public static Consume DefaultInstance {
        get { return defaultInstance; }
      }
      
      public override Consume DefaultInstanceForType {
        get { return DefaultInstance; }
      }
      
      protected override Consume ThisMessage {
        get { return this; }
      }
      
      public bool HasItemId {
        get { return hasItemId; }
      }
      public string ItemId {
        get { return itemId_; }
      }
      
      public bool HasItemCount {
        get { return hasItemCount; }
      }
      public int ItemCount {
        get { return itemCount_; }
      }
      
      public bool HasDone {
        get { return hasDone; }
      }
      public bool Done {
        get { return done_; }
      }
      
      /// <summary>
      /// All three fields are required; for example, a message with item_id and item_count but no
      /// done reports false.
      /// </summary>
      public override bool IsInitialized {
        get {
          if (!hasItemId) return false;
          if (!hasItemCount) return false;
          if (!hasDone) return false;
          return true;
        }
      }
      
      /// <summary>
      /// Fills the size cache first, then writes the present fields in field-number order; names
      /// are indexed by their alphabetical position, so item_id is [2], item_count is [1] and done
      /// is [0].
      /// </summary>
      public override void WriteTo(pb::ICodedOutputStream output) {
        CalcSerializedSize();
        string[] field_names = _consumeFieldNames;
        if (hasItemId) {
          output.WriteString(1, field_names[2], ItemId);
        }
        if (hasItemCount) {
          output.WriteInt32(2, field_names[1], ItemCount);
        }
        if (hasDone) {
          output.WriteBool(3, field_names[0], Done);
        }
      }
      
      public override int SerializedSize {
        get {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          return CalcSerializedSize();
        }
      }
      
      /// <summary>
      /// Example: item_id "ab" costs 1 tag + 1 length + 2 bytes = 4, item_count 5 costs 2, done
      /// costs 2, for 8 in total; a negative item count takes 10 bytes for the value alone.
      /// </summary>
      private int CalcSerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (hasItemId) {
          size += pb::CodedOutputStream.ComputeStringSize(1, ItemId);
        }
        if (hasItemCount) {
          size += pb::CodedOutputStream.ComputeInt32Size(2, ItemCount);
        }
        if (hasDone) {
          size += pb::CodedOutputStream.ComputeBoolSize(3, Done);
        }
        memoizedSerializedSize = size;
        return size;
      }
      
      /// <summary>
      /// Starts from the type's hash and XORs in each present field, so messages that Equals treats
      /// as equal hash alike.
      /// </summary>
      public override int GetHashCode() {
        int hash = GetType().GetHashCode();
        if (hasItemId) hash ^= itemId_.GetHashCode();
        if (hasItemCount) hash ^= itemCount_.GetHashCode();
        if (hasDone) hash ^= done_.GetHashCode();
        return hash;
      }
      
      /// <summary>
      /// Presence flags must match as well as values, so an item id explicitly set to "" is not
      /// equal to an unset one.
      /// </summary>
      public override bool Equals(object obj) {
        Consume other = obj as Consume;
        if (other == null) return false;
        if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
        if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
        if (hasDone != other.hasDone || (hasDone && !done_.Equals(other.done_))) return false;
        return true;
      }
      
      /// <summary>
      /// PrintField receives each flag, so only present fields appear in the text output.
      /// </summary>
      public override void PrintTo(global::System.IO.TextWriter writer) {
        PrintField("item_id", hasItemId, itemId_, writer);
        PrintField("item_count", hasItemCount, itemCount_, writer);
        PrintField("done", hasDone, done_, writer);
      }
      
      /// <summary>
      /// Every ParseFrom overload follows the same path: a new builder, a merge from the input,
      /// then BuildParsed; the overloads with an extensionRegistry pass it on to the merge.
      /// </summary>
      public static Consume ParseFrom(pb::ByteString data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static Consume ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static Consume ParseFrom(byte[] data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static Consume ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static Consume ParseFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static Consume ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      /// <summary>
      /// The delimited variants expect a length prefix before the message bytes, so several
      /// messages can follow one another on one stream.
      /// </summary>
      public static Consume ParseDelimitedFrom(global::System.IO.Stream input) {
        return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
      }
      public static Consume ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
      }
      public static Consume ParseFrom(pb::ICodedInputStream input) {
        return CreateBuilder().MergeFrom(input).BuildParsed();
      }
      public static Consume ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
      }
      /// <summary>
      /// Returns the instance unchanged; read-only status is tracked only by the builder's
      /// resultIsReadOnly flag.
      /// </summary>
      private Consume MakeReadOnly() {
        return this;
      }
      
      public static Builder CreateBuilder() { return new Builder(); }
      public override Builder ToBuilder() { return CreateBuilder(this); }
      public override Builder CreateBuilderForType() { return new Builder(); }
      /// <summary>
      /// The new builder shares prototype until its first change, so creating a builder alone
      /// allocates no copy.
      /// </summary>
      public static Builder CreateBuilder(Consume prototype) {
        return new Builder(prototype);
      }
      
    /// <summary>
    /// Builds Consume instances; every mutating method calls PrepareBuilder before writing, so a
    /// shared message is never changed in place.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("ProtoGen", "2.4.1.555"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGenerated()]
      public sealed class Builder : pb::GeneratedBuilderLite<Consume, Builder> {
          /// <summary>
          /// Either a shared instance (DefaultInstance, a prototype, or a message already handed
          /// out) when resultIsReadOnly is true, or a private instance when it is false.
          /// </summary>
          private Consume result;
          private bool resultIsReadOnly;
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(Consume cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }

          public bool HasDone {
             get { return result.hasDone; }
          }
          
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          protected override Consume MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          public bool Done {
            get { return result.Done; }
            set { SetDone(value); }
          }
          public bool HasItemCount {
             get { return result.hasItemCount; }
          }
          public int ItemCount {
            get { return result.ItemCount; }
            set { SetItemCount(value); }
          }
          public bool HasItemId {
             get { return result.hasItemId; }
          }
          public string ItemId {
            get { return result.ItemId; }
            set { SetItemId(value); }
          }
          protected override Consume.Builder ThisBuilder {
            get { return this; }
          }
        /// <summary>
        /// If nothing was changed, it returns the shared instance as is; otherwise it marks the
        /// result read-only so the next change copies it, and the returned message is never mutated
        /// afterward.
        /// </summary>
        public override Consume BuildPartial() {
          if (resultIsReadOnly) {
            return result;
          }
          resultIsReadOnly = true;
          return result.MakeReadOnly();
        }
        
        /// <summary>
        /// Points back at the shared default without allocating; the next change will copy it.
        /// </summary>
        public override Builder Clear() {
          result = DefaultInstance;
          resultIsReadOnly = true;
          return this;
        }
        /// <summary>
        /// A read-only result can simply be shared by the clone; a private one is copied field by
        /// field so the two builders never write to the same instance.
        /// </summary>
        public override Builder Clone() {
          if (resultIsReadOnly) {
            return new Builder(result);
          } else {
            return new Builder().MergeFrom(result);
          }
        }
        public override Consume DefaultInstanceForType {
          get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance; }
        }

        /// <summary>
        /// PrepareBuilder runs first so that clearing never alters a shared message; the value goes
        /// back to its default along with the flag.
        /// </summary>
        public Builder ClearDone() {
          PrepareBuilder();
          result.hasDone = false;
          result.done_ = false;
          return this;
        }
        public Builder ClearItemCount() {
          PrepareBuilder();
          result.hasItemCount = false;
          result.itemCount_ = 0;
          return this;
        }
        public Builder ClearItemId() {
          PrepareBuilder();
          result.hasItemId = false;
          result.itemId_ = "";
          return this;
        }
        
        /// <summary>
        /// Only fields present in other are copied, and they overwrite the builder's values; for
        /// example, a builder holding item_count 3 merged with a message that has only done=true
        /// ends with item_count 3 and done true.
        /// </summary>
        public override Builder MergeFrom(Consume other) {
          if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance) return this;
          PrepareBuilder();
          if (other.HasItemId) {
            ItemId = other.ItemId;
          }
          if (other.HasItemCount) {
            ItemCount = other.ItemCount;
          }
          if (other.HasDone) {
            Done = other.Done;
          }
          return this;
        }
        
        /// <summary>
        /// Parses with an empty extension registry.
        /// </summary>
        public override Builder MergeFrom(pb::ICodedInputStream input) {
          return MergeFrom(input, pb::ExtensionRegistry.Empty);
        }
        
        /// <summary>
        /// Takes the typed merge when other is a Consume; any other message type goes to the base
        /// implementation.
        /// </summary>
        public override Builder MergeFrom(pb::IMessageLite other) {
          if (other is Consume) {
            return MergeFrom((Consume) other);
          } else {
            base.MergeFrom(other);
            return this;
          }
        }
        
        /// <summary>
        /// Reads tags until the input ends. A zero tag that comes with a field name is resolved
        /// through the sorted name table; unknown names are skipped. A zero tag without a name
        /// throws.
        /// </summary>
        public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          PrepareBuilder();
          uint tag;
          string field_name;
          while (input.ReadTag(out tag, out field_name)) {
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_consumeFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _consumeFieldTags[field_ordinal];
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
              // An end-group tag ends this message's data inside an enclosing group, so parsing
              // stops here and leaves the rest of the input for the caller.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              // Unrecognized tags are handed to ParseUnknownField, so fields from a newer schema
              // do not make parsing fail.
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            // ReadString writes straight into the field by ref, and its return value becomes the
            // flag; if the field appears more than once, the last value wins.
            case 10: {
              result.hasItemId = input.ReadString(ref result.itemId_);
              break;
            }
            case 16: {
              // Tag 16 is field 2 as a varint.
              result.hasItemCount = input.ReadInt32(ref result.itemCount_);
              break;
            }
            case 24: {
              // Tag 24 is field 3 as a varint bool.
              result.hasDone = input.ReadBool(ref result.done_);
              break;
            }
          }
        }
        
        // Reached when ReadTag reports no more tags.
        return this;
      }
      
      
      /// <summary>
      /// Copy-on-write step. The flag is cleared before MergeFrom(original) because that merge
      /// calls PrepareBuilder again; with the flag already false, the inner call returns at once
      /// instead of recursing. A default original is skipped by MergeFrom, which leaves the new
      /// empty instance as the result.
      /// </summary>
      private Consume PrepareBuilder() {
        if (resultIsReadOnly) {
          Consume original = result;
          result = new Consume();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public Builder SetDone(bool value) {
        PrepareBuilder();
        result.hasDone = true;
        result.done_ = value;
        return this;
      }
      public Builder SetItemCount(int value) {
        PrepareBuilder();
        result.hasItemCount = true;
        result.itemCount_ = value;
        return this;
      }
      /// <summary>
      /// The null check comes before PrepareBuilder, so a rejected value leaves the builder
      /// unchanged and makes no copy.
      /// </summary>
      public Builder SetItemId(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemId = true;
        result.itemId_ = value;
        return this;
      }
      }
      /// <summary>
      /// Reading the Descriptor property runs the static initialization of Proto.ShooterResponse
      /// before Consume is first used; the comparison result itself is discarded.
      /// </summary>
      static Consume() {
        object.ReferenceEquals(com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
      }
      }
    [global::System.CodeDom.Compiler.GeneratedCode("ProtoGen", "2.4.1.555"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGenerated()]
      public sealed partial class Reward : pb::GeneratedMessageLite<Reward, Reward.Builder> {
        /// <summary>
        /// Reward carries four required fields: item id, title and icon strings, and an int32
        /// count; its shared default instance has every flag false.
        /// </summary>
        private static readonly Reward defaultInstance = new Reward().MakeReadOnly();
      /// <summary>
      /// Kept in ordinal order for binary search: item_count is 4&lt;&lt;3|0 = 32, item_icon is
      /// 3&lt;&lt;3|2 = 26, item_id is 1&lt;&lt;3|2 = 10, item_title is 2&lt;&lt;3|2 = 18.
      /// </summary>
      private static readonly string[] _rewardFieldNames = new string[] { "item_count", "item_icon", "item_id", "item_title" };
      private static readonly uint[] _rewardFieldTags = new uint[] { 32, 26, 10, 18 };
      
      public const int ItemIdFieldNumber = 1;
        private bool hasItemId;
        /// <summary>
        /// All three string fields start as "", so their getters never return null.
        /// </summary>
        private string itemId_ = "";
        
        public const int ItemTitleFieldNumber = 2;
        private bool hasItemTitle;
        private string itemTitle_ = "";
        
        public const int ItemIconFieldNumber = 3;
        private bool hasItemIcon;
        private string itemIcon_ = "";
        
        public const int ItemCountFieldNumber = 4;
        private bool hasItemCount;
        private int itemCount_;
        
      /// <summary>
      /// -1 means the size has not been computed; after the first computation the cached value is
      /// returned.
      /// </summary>
      private int memoizedSerializedSize = -1;
      
      private Reward() {}
      
      public static Reward DefaultInstance {
        get { return defaultInstance; }
      }
      
      public override Reward DefaultInstanceForType {
        get { return DefaultInstance; }
      }
      
      protected override Reward ThisMessage {
        get { return this; }
      }
      
      public bool HasItemId {
        get { return hasItemId; }
      }
      public string ItemId {
        get { return itemId_; }
      }
      
      public bool HasItemTitle {
        get { return hasItemTitle; }
      }
      public string ItemTitle {
        get { return itemTitle_; }
      }
      
      public bool HasItemIcon {
        get { return hasItemIcon; }
      }
      public string ItemIcon {
        get { return itemIcon_; }
      }
      
      public bool HasItemCount {
        get { return hasItemCount; }
      }
      public int ItemCount {
        get { return itemCount_; }
      }
      
      /// <summary>
      /// False if any of the four fields is absent, for example a reward that has no icon.
      /// </summary>
      public override bool IsInitialized {
        get {
          if (!hasItemId) return false;
          if (!hasItemTitle) return false;
          if (!hasItemIcon) return false;
          if (!hasItemCount) return false;
          return true;
        }
      }
      
      /// <summary>
      /// Writes fields 1 to 4 in order; the name indexes follow the alphabetical table, so item_id
      /// is [2], item_title [3], item_icon [1] and item_count [0].
      /// </summary>
      public override void WriteTo(pb::ICodedOutputStream output) {
        CalcSerializedSize();
        string[] field_names = _rewardFieldNames;
        if (hasItemId) {
          output.WriteString(1, field_names[2], ItemId);
        }
        if (hasItemTitle) {
          output.WriteString(2, field_names[3], ItemTitle);
        }
        if (hasItemIcon) {
          output.WriteString(3, field_names[1], ItemIcon);
        }
        if (hasItemCount) {
          output.WriteInt32(4, field_names[0], ItemCount);
        }
      }
      
      public override int SerializedSize {
        get {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          return CalcSerializedSize();
        }
      }
      
      /// <summary>
      /// Example: item_id "a", item_title "bc" and item_icon "" cost 3, 4 and 2 bytes, and
      /// item_count 1 costs 2, for 11 in total.
      /// </summary>
      private int CalcSerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (hasItemId) {
          size += pb::CodedOutputStream.ComputeStringSize(1, ItemId);
        }
        if (hasItemTitle) {
          size += pb::CodedOutputStream.ComputeStringSize(2, ItemTitle);
        }
        if (hasItemIcon) {
          size += pb::CodedOutputStream.ComputeStringSize(3, ItemIcon);
        }
        if (hasItemCount) {
          size += pb::CodedOutputStream.ComputeInt32Size(4, ItemCount);
        }
        memoizedSerializedSize = size;
        return size;
      }
      
      /// <summary>
      /// Type hash XOR each present field; absent fields contribute nothing.
      /// </summary>
      public override int GetHashCode() {
        int hash = GetType().GetHashCode();
        if (hasItemId) hash ^= itemId_.GetHashCode();
        if (hasItemTitle) hash ^= itemTitle_.GetHashCode();
        if (hasItemIcon) hash ^= itemIcon_.GetHashCode();
        if (hasItemCount) hash ^= itemCount_.GetHashCode();
        return hash;
      }
      
      /// <summary>
      /// Presence and value must match for all four fields.
      /// </summary>
      public override bool Equals(object obj) {
        Reward other = obj as Reward;
        if (other == null) return false;
        if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
        if (hasItemTitle != other.hasItemTitle || (hasItemTitle && !itemTitle_.Equals(other.itemTitle_))) return false;
        if (hasItemIcon != other.hasItemIcon || (hasItemIcon && !itemIcon_.Equals(other.itemIcon_))) return false;
        if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
        return true;
      }
      
      public override void PrintTo(global::System.IO.TextWriter writer) {
        PrintField("item_id", hasItemId, itemId_, writer);
        PrintField("item_title", hasItemTitle, itemTitle_, writer);
        PrintField("item_icon", hasItemIcon, itemIcon_, writer);
        PrintField("item_count", hasItemCount, itemCount_, writer);
      }
      
      /// <summary>
      /// Same parse path as Consume: a new builder, MergeFrom, then BuildParsed.
      /// </summary>
      public static Reward ParseFrom(pb::ByteString data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static Reward ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static Reward ParseFrom(byte[] data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static Reward ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static Reward ParseFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static Reward ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      public static Reward ParseDelimitedFrom(global::System.IO.Stream input) {
        return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
      }
      public static Reward ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
      }
      public static Reward ParseFrom(pb::ICodedInputStream input) {
        return CreateBuilder().MergeFrom(input).BuildParsed();
      }
      public static Reward ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
      }
      /// <summary>
      /// Returns the instance unchanged; the builder's flag tracks read-only status.
      /// </summary>
      private Reward MakeReadOnly() {
        return this;
      }
      
      public static Builder CreateBuilder() { return new Builder(); }
      public override Builder ToBuilder() { return CreateBuilder(this); }
      public override Builder CreateBuilderForType() { return new Builder(); }
      /// <summary>
      /// The builder shares prototype until its first change.
      /// </summary>
      public static Builder CreateBuilder(Reward prototype) {
        return new Builder(prototype);
      }
      
    [global::System.CodeDom.Compiler.GeneratedCode("ProtoGen", "2.4.1.555"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGenerated()]
      public sealed partial class Builder : pb::GeneratedBuilderLite<Reward, Builder> {
          /// <summary>
          /// Shared while resultIsReadOnly is true, private once a change has been made.
          /// </summary>
          private Reward result;
          private bool resultIsReadOnly;
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(Reward cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }

        /// <summary>
        /// An unchanged builder returns its shared instance; otherwise the result is marked
        /// read-only so later changes copy it.
        /// </summary>
        public override Reward BuildPartial() {
          if (resultIsReadOnly) {
            return result;
          }
          resultIsReadOnly = true;
          return result.MakeReadOnly();
        }
        
        /// <summary>
        /// Resets to the shared default with no allocation.
        /// </summary>
        public override Builder Clear() {
          result = DefaultInstance;
          resultIsReadOnly = true;
          return this;
        }
        /// <summary>
        /// Shares a read-only result with the clone; a private result is copied so the two builders
        /// stay independent.
        /// </summary>
        public override Builder Clone() {
          if (resultIsReadOnly) {
            return new Builder(result);
          } else {
            return new Builder().MergeFrom(result);
          }
        }

        /// <summary>
        /// Each Clear method copies a shared result first, then resets the flag and the default
        /// value.
        /// </summary>
        public Builder ClearItemCount() {
          PrepareBuilder();
          result.hasItemCount = false;
          result.itemCount_ = 0;
          return this;
        }
        public Builder ClearItemIcon() {
          PrepareBuilder();
          result.hasItemIcon = false;
          result.itemIcon_ = "";
          return this;
        }
        public Builder ClearItemId() {
          PrepareBuilder();
          result.hasItemId = false;
          result.itemId_ = "";
          return this;
        }
        public Builder ClearItemTitle() {
          PrepareBuilder();
          result.hasItemTitle = false;
          result.itemTitle_ = "";
          return this;
        }
        
        /// <summary>
        /// Skips the shared default; otherwise copies only the fields present in other, overwriting
        /// the builder's current values.
        /// </summary>
        public override Builder MergeFrom(Reward other) {
          if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.DefaultInstance) return this;
          PrepareBuilder();
          if (other.HasItemId) {
            ItemId = other.ItemId;
          }
          if (other.HasItemTitle) {
            ItemTitle = other.ItemTitle;
          }
          if (other.HasItemIcon) {
            ItemIcon = other.ItemIcon;
          }
          if (other.HasItemCount) {
            ItemCount = other.ItemCount;
          }
          return this;
        }
        
        /// <summary>
        /// Parses with an empty extension registry.
        /// </summary>
        public override Builder MergeFrom(pb::ICodedInputStream input) {
          return MergeFrom(input, pb::ExtensionRegistry.Empty);
        }
        
        /// <summary>
        /// Typed merge for a Reward; any other message type is left to the base class.
        /// </summary>
        public override Builder MergeFrom(pb::IMessageLite other) {
          if (other is Reward) {
            return MergeFrom((Reward) other);
          } else {
            base.MergeFrom(other);
            return this;
          }
        }
        }
      /// <summary>
      /// Forces static initialization of Proto.ShooterResponse before Reward is used.
      /// </summary>
      static Reward() {
        object.ReferenceEquals(com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
      }
      }
    }
    
  }
  
}

#endregion Designer generated code
