/*
 * Defines two protocol buffer lite message types for a shooter response: RewardInfos carries three
 * 64-bit times plus a repeated list of RewardInfo messages, and Rewards carries a repeated list of
 * Reward messages. Each static ParseFrom overload runs its input through a fresh Builder's
 * MergeFrom and finishes with BuildParsed, and WriteTo writes the set fields back out by field
 * number. A Builder starts out sharing an existing instance and copies it into a private mutable
 * one, in PrepareBuilder, just before the first change. BuildPartial then freezes the lists and
 * marks the result as shared again, so any later edit copies it once more. The serialized size is
 * cached in a field that holds -1 until it is first computed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    public static partial class Types {
    public sealed partial class RewardInfos : pb::GeneratedMessageLite<RewardInfos, RewardInfos.Builder> {
      /// <summary>
      /// The shared empty instance that builders start from and reset to; MergeFrom compares
      /// against it to skip work.
      /// </summary>
      public static RewardInfos DefaultInstance {
        get { return defaultInstance; }
      }
      
      public override RewardInfos DefaultInstanceForType {
        get { return DefaultInstance; }
      }
      
      protected override RewardInfos ThisMessage {
        get { return this; }
      }
      
      /// <summary>
      /// Each scalar has a Has flag because a value of 0 cannot be told apart from an absent field;
      /// Equals, GetHashCode, WriteTo and PrintTo all consult the flag before the value.
      /// </summary>
      public bool HasStartTime {
        get { return hasStartTime; }
      }
      public long StartTime {
        get { return startTime_; }
      }
      
      public bool HasEndTime {
        get { return hasEndTime; }
      }
      public long EndTime {
        get { return endTime_; }
      }
      
      public bool HasCurrentTime {
        get { return hasCurrentTime; }
      }
      public long CurrentTime {
        get { return currentTime_; }
      }
      
      /// <summary>
      /// Exposes the internal list directly; once the message has been built the list is frozen, so
      /// callers read it but cannot change a finished message through it.
      /// </summary>
      public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> RewardInfoList {
        get { return rewardInfo_; }
      }
      public int RewardInfoCount {
        get { return rewardInfo_.Count; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo GetRewardInfo(int index) {
        return rewardInfo_[index];
      }
      
      /// <summary>
      /// All three times must be present and every nested RewardInfo must itself be initialized; an
      /// empty reward list passes, but a message missing any time fails.
      /// </summary>
      public override bool IsInitialized {
        get {
          if (!hasStartTime) return false;
          if (!hasEndTime) return false;
          if (!hasCurrentTime) return false;
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo element in RewardInfoList) {
            if (!element.IsInitialized) return false;
          }
          return true;
        }
      }
      
      /// <summary>
      /// Emits fields in field-number order 1 to 4, skipping unset scalars and an empty list, so a
      /// default instance writes zero bytes.
      /// </summary>
      public override void WriteTo(pb::ICodedOutputStream output) {
        int size = SerializedSize;
        string[] field_names = _rewardInfosFieldNames;
        // The name array is indexed by position in ordinal sort order (currentTime, endTime,
        // rewardInfo, startTime), the same order the parser binary-searches, which is why start
        // time uses index 3 and current time index 0.
        if (hasStartTime) {
          output.WriteInt64(1, field_names[3], StartTime);
        }
        if (hasEndTime) {
          output.WriteInt64(2, field_names[1], EndTime);
        }
        if (hasCurrentTime) {
          output.WriteInt64(3, field_names[0], CurrentTime);
        }
        // The repeated field is written as one length-delimited message per element under field 4.
        if (rewardInfo_.Count > 0) {
          output.WriteMessageArray(4, field_names[2], rewardInfo_);
        }
      }
      
      /// <summary>
      /// -1 marks the size as not yet computed; after the first calculation the cached value is
      /// returned without re-walking the fields.
      /// </summary>
      public override int SerializedSize {
        get {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          return CalcSerializedSize();
        }
      }
      
      /// <summary>
      /// XOR over the set fields makes the hash independent of list order, while Equals compares
      /// elements in order; equal messages still always hash alike.
      /// </summary>
      public override int GetHashCode() {
        int hash = GetType().GetHashCode();
        if (hasStartTime) hash ^= startTime_.GetHashCode();
        if (hasEndTime) hash ^= endTime_.GetHashCode();
        if (hasCurrentTime) hash ^= currentTime_.GetHashCode();
        foreach(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo i in rewardInfo_)
          hash ^= i.GetHashCode();
        return hash;
      }
      
      /// <summary>
      /// A field that is unset on both sides counts as equal whatever its stored value; the reward
      /// lists must match in length and element by element in order.
      /// </summary>
      public override bool Equals(object obj) {
        RewardInfos other = obj as RewardInfos;
        if (other == null) return false;
        // Mismatched Has flags fail at once; the stored values are compared only when both sides
        // have the field.
        if (hasStartTime != other.hasStartTime || (hasStartTime && !startTime_.Equals(other.startTime_))) return false;
        if (hasEndTime != other.hasEndTime || (hasEndTime && !endTime_.Equals(other.endTime_))) return false;
        if (hasCurrentTime != other.hasCurrentTime || (hasCurrentTime && !currentTime_.Equals(other.currentTime_))) return false;
        if(rewardInfo_.Count != other.rewardInfo_.Count) return false;
        for(int ix=0; ix < rewardInfo_.Count; ix++)
          if(!rewardInfo_[ix].Equals(other.rewardInfo_[ix])) return false;
        return true;
      }
      
      /// <summary>
      /// Unset scalars are passed with their flag so PrintField can leave them out of the text
      /// output.
      /// </summary>
      public override void PrintTo(global::System.IO.TextWriter writer) {
        PrintField("startTime", hasStartTime, startTime_, writer);
        PrintField("endTime", hasEndTime, endTime_, writer);
        PrintField("currentTime", hasCurrentTime, currentTime_, writer);
        PrintField("rewardInfo", rewardInfo_, writer);
      }
      
      /// <summary>
      /// Each overload builds a new builder, merges the input and calls BuildParsed, which rejects
      /// a result whose IsInitialized is false, so input lacking one of the three times fails to
      /// parse.
      /// </summary>
      public static RewardInfos ParseFrom(pb::ByteString data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static RewardInfos ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static RewardInfos ParseFrom(byte[] data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static RewardInfos ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static RewardInfos ParseFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static RewardInfos ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      /// <summary>
      /// The delimited forms read a varint length prefix first, which lets several messages follow
      /// one another in a single stream.
      /// </summary>
      public static RewardInfos ParseDelimitedFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
      }
      public static RewardInfos ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
      }
      public static RewardInfos ParseFrom(pb::ICodedInputStream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static RewardInfos ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      
      /// <summary>
      /// Freezing the list is what makes a built message immutable; the builder calls this only in
      /// BuildPartial.
      /// </summary>
      private RewardInfos MakeReadOnly() {
        rewardInfo_.MakeReadOnly();
        return this;
      }
      
      /// <summary>
      /// The new builder shares this instance until its first change, so ToBuilder does not copy
      /// anything up front.
      /// </summary>
      public override Builder ToBuilder() { return CreateBuilder(this); }
      
      /// <summary>
      /// Copy-on-write builder: result is either a shared read-only message or a private one being
      /// changed, as tracked by resultIsReadOnly.
      /// </summary>
      public sealed class Builder : pb::GeneratedBuilderLite<RewardInfos, Builder> {
        protected override Builder ThisBuilder {
          get { return this; }
        }
        
        /// <summary>
        /// True while result may be shared with other holders and so must not be mutated in place.
        /// </summary>
        private bool resultIsReadOnly;
        private RewardInfos result;
        
        /// <summary>
        /// Starting from the shared default avoids allocating until something is actually set.
        /// </summary>
        public Builder() {
          result = DefaultInstance;
          resultIsReadOnly = true;
        }
        internal Builder(RewardInfos cloneFrom) {
          result = cloneFrom;
          resultIsReadOnly = true;
        }
        
        /// <summary>
        /// Every mutator calls this first; when result is shared it makes a new message and merges
        /// the old one in, so the shared instance is never changed.
        /// </summary>
        private RewardInfos PrepareBuilder() {
          if (resultIsReadOnly) {
            RewardInfos original = result;
            result = new RewardInfos();
            resultIsReadOnly = false;
            // MergeFrom calls PrepareBuilder again, but the flag has already been cleared, so the
            // recursion stops after one level.
            MergeFrom(original);
          }
          return result;
        }
        
        public override bool IsInitialized {
          get { return result.IsInitialized; }
        }
        
        protected override RewardInfos MessageBeingBuilt {
          get {
            return PrepareBuilder();
          }
        }
        
        /// <summary>
        /// Dropping back to the default rather than clearing fields in place leaves any message
        /// already built from this builder untouched.
        /// </summary>
        public override Builder Clear() {
          result = DefaultInstance;
          resultIsReadOnly = true;
          return this;
        }
        
        /// <summary>
        /// A read-only result can be shared by both builders; a private one must be copied so that
        /// the two builders do not change the same message.
        /// </summary>
        public override Builder Clone() {
          if (resultIsReadOnly) {
            return new Builder(result);
          } else {
            return new Builder().MergeFrom(result);
          }
        }
        
        public override RewardInfos DefaultInstanceForType {
          get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance; }
        }
        
        /// <summary>
        /// Freezes and returns the current message without checking required fields; a second call
        /// with no edits in between returns the same instance.
        /// </summary>
        public override RewardInfos BuildPartial() {
          if (resultIsReadOnly) {
            return result;
          }
          resultIsReadOnly = true;
          return result.MakeReadOnly();
        }
        
        /// <summary>
        /// Another RewardInfos takes the typed path; any other lite message goes to the base merge.
        /// </summary>
        public override Builder MergeFrom(pb::IMessageLite other) {
          if (other is RewardInfos) {
            return MergeFrom((RewardInfos) other);
          } else {
            base.MergeFrom(other);
            return this;
          }
        }
        
        /// <summary>
        /// Set scalars in other overwrite this builder's values, while list elements are appended;
        /// for example 2 rewards merged with 3 gives 5, and StartTime takes other's value only if
        /// other has one.
        /// </summary>
        public override Builder MergeFrom(RewardInfos other) {
          // Merging the default instance would add nothing, so it returns before forcing a copy.
          if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance) return this;
          PrepareBuilder();
          if (other.HasStartTime) {
            StartTime = other.StartTime;
          }
          if (other.HasEndTime) {
            EndTime = other.EndTime;
          }
          if (other.HasCurrentTime) {
            CurrentTime = other.CurrentTime;
          }
          // Appends element references from other rather than replacing the list.
          if (other.rewardInfo_.Count != 0) {
            result.rewardInfo_.Add(other.rewardInfo_);
          }
          return this;
        }
        
        public override Builder MergeFrom(pb::ICodedInputStream input) {
          return MergeFrom(input, pb::ExtensionRegistry.Empty);
        }
        
        /// <summary>
        /// Reads tags until the input ends or an end-group tag appears; the latter ends a nested
        /// group and hands control back to the caller.
        /// </summary>
        public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          PrepareBuilder();
          uint tag;
          string field_name;
          while (input.ReadTag(out tag, out field_name)) {
            // A zero tag paired with a name comes from a reader that identifies fields by name;
            // the name is mapped to its wire tag via the sorted arrays.
            if(tag == 0 && field_name != null) {
              // The ordinal comparer has to match the sort order of the name array, or the binary
              // search can miss names that are present.
              int field_ordinal = global::System.Array.BinarySearch(_rewardInfosFieldNames, field_name, global::System.StringComparer.Ordinal);
              if(field_ordinal >= 0)
                tag = _rewardInfosFieldTags[field_ordinal];
              else {
                ParseUnknownField(input, extensionRegistry, tag, field_name);
                continue;
              }
            }
            // Known tags are (field number << 3) | wire type: 8, 16 and 24 are fields 1 to 3 as
            // varints, and 34 is field 4 length-delimited (4 << 3 | 2).
            switch (tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                // Any other tag is kept as an unknown field rather than rejected, so newer senders
                // can add fields.
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return this;
                }
                ParseUnknownField(input, extensionRegistry, tag, field_name);
                break;
              }
              case 8: {
                // ReadInt64 stores the value through the ref and returns whether it succeeded;
                // that result becomes the Has flag.
                result.hasStartTime = input.ReadInt64(ref result.startTime_);
                break;
              }
              case 16: {
                result.hasEndTime = input.ReadInt64(ref result.endTime_);
                break;
              }
              case 24: {
                result.hasCurrentTime = input.ReadInt64(ref result.currentTime_);
                break;
              }
              // Each occurrence of tag 34 parses one or more RewardInfo messages and appends them,
              // so repeated occurrences accumulate.
              case 34: {
                input.ReadMessageArray(tag, field_name, result.rewardInfo_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance, extensionRegistry);
                break;
              }
            }
          }
          
          return this;
        }
        
        
        public bool HasStartTime {
          get { return result.hasStartTime; }
        }
        public long StartTime {
          get { return result.StartTime; }
          set { SetStartTime(value); }
        }
        /// <summary>
        /// Setting a value also marks it present, even when the value is 0.
        /// </summary>
        public Builder SetStartTime(long value) {
          PrepareBuilder();
          result.hasStartTime = true;
          result.startTime_ = value;
          return this;
        }
        /// <summary>
        /// Clearing resets both the flag and the value to 0, so the cleared field is neither
        /// written nor compared.
        /// </summary>
        public Builder ClearStartTime() {
          PrepareBuilder();
          result.hasStartTime = false;
          result.startTime_ = 0L;
          return this;
        }
        
        public bool HasEndTime {
          get { return result.hasEndTime; }
        }
        public long EndTime {
          get { return result.EndTime; }
          set { SetEndTime(value); }
        }
        public Builder SetEndTime(long value) {
          PrepareBuilder();
          result.hasEndTime = true;
          result.endTime_ = value;
          return this;
        }
        public Builder ClearEndTime() {
          PrepareBuilder();
          result.hasEndTime = false;
          result.endTime_ = 0L;
          return this;
        }
        
        public bool HasCurrentTime {
          get { return result.hasCurrentTime; }
        }
        public long CurrentTime {
          get { return result.CurrentTime; }
          set { SetCurrentTime(value); }
        }
        public Builder SetCurrentTime(long value) {
          PrepareBuilder();
          result.hasCurrentTime = true;
          result.currentTime_ = value;
          return this;
        }
        public Builder ClearCurrentTime() {
          PrepareBuilder();
          result.hasCurrentTime = false;
          result.currentTime_ = 0L;
          return this;
        }
        
        /// <summary>
        /// Fetching the list forces a private copy first, so changes made through it never reach a
        /// shared or built message.
        /// </summary>
        public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> RewardInfoList {
          get { return PrepareBuilder().rewardInfo_; }
        }
        /// <summary>
        /// Reading the count or an element does not force a copy, since nothing is changed.
        /// </summary>
        public int RewardInfoCount {
          get { return result.RewardInfoCount; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo GetRewardInfo(int index) {
          return result.GetRewardInfo(index);
        }
        /// <summary>
        /// The index must already exist; the list indexer throws for an out-of-range index rather
        /// than growing the list.
        /// </summary>
        public Builder SetRewardInfo(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.rewardInfo_[index] = value;
          return this;
        }
        public Builder SetRewardInfo(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          // The nested builder is built at this moment, so later changes to it do not affect the
          // stored element.
          result.rewardInfo_[index] = builderForValue.Build();
          return this;
        }
        public Builder AddRewardInfo(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.rewardInfo_.Add(value);
          return this;
        }
        public Builder AddRewardInfo(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          result.rewardInfo_.Add(builderForValue.Build());
          return this;
        }
        /// <summary>
        /// Appends each element of values; unlike the single-element adders there is no null check
        /// on the argument here.
        /// </summary>
        public Builder AddRangeRewardInfo(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> values) {
          PrepareBuilder();
          result.rewardInfo_.Add(values);
          return this;
        }
        public Builder ClearRewardInfo() {
          PrepareBuilder();
          result.rewardInfo_.Clear();
          return this;
        }
      }
    }
    
    public sealed partial class Rewards : pb::GeneratedMessageLite<Rewards, Rewards.Builder> {
      /// <summary>
      /// Single-entry name and tag tables used for by-name lookup while parsing; tag 10 is field 1
      /// with wire type 2 (1 &lt;&lt; 3 | 2).
      /// </summary>
      private static readonly string[] _rewardsFieldNames = new string[] { "reward" };
      private static readonly uint[] _rewardsFieldTags = new uint[] { 10 };
      
      private Rewards() {}
      /// <summary>
      /// Created and frozen once during static initialization; builders share it until they need to
      /// change something.
      /// </summary>
      private static readonly Rewards defaultInstance = new Rewards().MakeReadOnly();
      /// <summary>
      /// Reading the descriptor causes that type's static initialization to run before Rewards is
      /// first used.
      /// </summary>
      static Rewards() {
        object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
      }
      
      public static Rewards DefaultInstance {
        get { return defaultInstance; }
      }
      
      public override Rewards DefaultInstanceForType {
        get { return DefaultInstance; }
      }
      
      protected override Rewards ThisMessage {
        get { return this; }
      }
      
      /// <summary>
      /// -1 means the size has not been computed yet.
      /// </summary>
      private int memoizedSerializedSize = -1;
      
      public const int RewardFieldNumber = 1;
      private pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> reward_ = new pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward>();
      public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> RewardList {
        get { return reward_; }
      }
      public int RewardCount {
        get { return reward_.Count; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward GetReward(int index) {
        return reward_[index];
      }
      
      /// <summary>
      /// There are no required fields here, so only the nested Reward messages can make this false;
      /// an empty list is initialized.
      /// </summary>
      public override bool IsInitialized {
        get {
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward element in RewardList) {
            if (!element.IsInitialized) return false;
          }
          return true;
        }
      }
      
      /// <summary>
      /// An empty list writes nothing, so an empty Rewards serializes to zero bytes.
      /// </summary>
      public override void WriteTo(pb::ICodedOutputStream output) {
        int size = SerializedSize;
        string[] field_names = _rewardsFieldNames;
        if (reward_.Count > 0) {
          output.WriteMessageArray(1, field_names[0], reward_);
        }
      }
      
      /// <summary>
      /// Each element adds its tag, its length prefix and its body via ComputeMessageSize; the sum
      /// is cached for later calls.
      /// </summary>
      private int CalcSerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward element in RewardList) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
          }
        memoizedSerializedSize = size;
        return size;
      }
      public override int SerializedSize {
        get {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          return CalcSerializedSize();
        }
      }
      
      /// <summary>
      /// The type hash seeds the value so that an empty Rewards hashes differently from an empty
      /// message of another type.
      /// </summary>
      public override int GetHashCode() {
        int hash = GetType().GetHashCode();
        foreach(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward i in reward_)
          hash ^= i.GetHashCode();
        return hash;
      }
      
      /// <summary>
      /// Lists must be equal in length and element-wise in order.
      /// </summary>
      public override bool Equals(object obj) {
        Rewards other = obj as Rewards;
        if (other == null) return false;
        if(reward_.Count != other.reward_.Count) return false;
        for(int ix=0; ix < reward_.Count; ix++)
          if(!reward_[ix].Equals(other.reward_[ix])) return false;
        return true;
      }
      
      public override void PrintTo(global::System.IO.TextWriter writer) {
        PrintField("reward", reward_, writer);
      }
      
      public static Rewards ParseFrom(pb::ByteString data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static Rewards ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static Rewards ParseFrom(byte[] data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static Rewards ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static Rewards ParseFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static Rewards ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      public static Rewards ParseDelimitedFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
      }
      public static Rewards ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
      }
      public static Rewards ParseFrom(pb::ICodedInputStream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static Rewards ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      
      private Rewards MakeReadOnly() {
        reward_.MakeReadOnly();
        return this;
      }
      
      /// <summary>
      /// Static CreateBuilder starts from the default instance; the prototype overload shares the
      /// given message until the first change.
      /// </summary>
      public static Builder CreateBuilder() { return new Builder(); }
      public override Builder ToBuilder() { return CreateBuilder(this); }
      public override Builder CreateBuilderForType() { return new Builder(); }
      public static Builder CreateBuilder(Rewards prototype) {
        return new Builder(prototype);
      }
      
      public sealed partial class Builder : pb::GeneratedBuilderLite<Rewards, Builder> {
        private bool resultIsReadOnly;
        private Rewards result;
        
        public Builder() {
          result = DefaultInstance;
          resultIsReadOnly = true;
        }
        /// <summary>
        /// Shares the given message; the copy is deferred until a mutator runs.
        /// </summary>
        internal Builder(Rewards cloneFrom) {
          result = cloneFrom;
          resultIsReadOnly = true;
        }
        
        /// <summary>
        /// Resets to the shared default without touching any previously built message.
        /// </summary>
        public override Builder Clear() {
          result = DefaultInstance;
          resultIsReadOnly = true;
          return this;
        }
        
        /// <summary>
        /// Shares a read-only result, but copies a private one so the two builders stay
        /// independent.
        /// </summary>
        public override Builder Clone() {
          if (resultIsReadOnly) {
            return new Builder(result);
          } else {
            return new Builder().MergeFrom(result);
          }
        }
        
        /// <summary>
        /// Freezes the list and marks the result shared, so the next edit on this builder copies it
        /// again instead of changing the built message.
        /// </summary>
        public override Rewards BuildPartial() {
          if (resultIsReadOnly) {
            return result;
          }
          resultIsReadOnly = true;
          return result.MakeReadOnly();
        }
        
        /// <summary>
        /// Elements of other are appended after the existing ones; merging the default instance
        /// returns early without copying.
        /// </summary>
        public override Builder MergeFrom(Rewards other) {
          if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance) return this;
          PrepareBuilder();
          if (other.reward_.Count != 0) {
            result.reward_.Add(other.reward_);
          }
          return this;
        }
        
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward GetReward(int index) {
          return result.GetReward(index);
        }
        /// <summary>
        /// Null values are rejected before the copy-on-write step.
        /// </summary>
        public Builder AddReward(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.reward_.Add(value);
          return this;
        }
        public Builder AddReward(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          result.reward_.Add(builderForValue.Build());
          return this;
        }
        /// <summary>
        /// Appends every element of values after the existing ones.
        /// </summary>
        public Builder AddRangeReward(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> values) {
          PrepareBuilder();
          result.reward_.Add(values);
          return this;
        }
        /// <summary>
        /// Empties only this builder's private copy; messages already built keep their elements.
        /// </summary>
        public Builder ClearReward() {
          PrepareBuilder();
          result.reward_.Clear();
          return this;
        }
      }
    }
    
    }
    
  }
  
}

#endregion Designer generated code
