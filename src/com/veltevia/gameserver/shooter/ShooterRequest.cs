/*
 * Defines an immutable protocol-buffer request message on the Google.ProtocolBuffers lite runtime,
 * plus the three record types it nests (a player, a fight and a consume). Each message tracks
 * every field with a has-flag, and those flags, not the values, decide what is written, sized,
 * hashed, compared, printed and merged. Messages are made only through their Builder classes. A
 * builder starts by sharing a read-only message, copies it into a private instance on its first
 * change, and hands that instance out on BuildPartial; the next change copies again. Parsing goes
 * through the same builders: tags read from a coded input stream are routed to fields.
 */
namespace com.veltevia.gameserver.shooter {
    using pb = global::Google.ProtocolBuffers;
    using scg = global::System.Collections.Generic;
    /// <summary>
    /// Top-level request. The constructor is private, so every instance comes from the static
    /// default or from a Builder.
    /// </summary>
    public sealed class ShooterRequest : pb::GeneratedMessageLite<ShooterRequest, ShooterRequest.Builder> {
        /// <summary>
        /// Shared empty instance with every has-flag false. Builders start from it and never write
        /// to it, and the typed MergeFrom returns at once when handed this exact object.
        /// </summary>
        private static readonly ShooterRequest defaultInstance = new ShooterRequest().MakeReadOnly();
        /// <summary>
        /// Names are kept in ordinal sort order so the parser can binary-search them;
        /// _shooterRequestFieldTags holds the tag for the name at the same index, e.g. "fight" is
        /// at index 2 and maps to 34.
        /// </summary>
        private static readonly string[] _shooterRequestFieldNames = new string[] { "code", "consume", "fight", "player", "session" };
        /// <summary>
        /// Each tag is the field number shifted left three bits, plus the wire type: session is
        /// field 1 length-delimited, (1 &lt;&lt; 3) | 2 = 10, and code is field 2 varint, (2
        /// &lt;&lt; 3) | 0 = 16. Changing the order of one array without the other breaks
        /// name-based parsing.
        /// </summary>
        private static readonly uint[] _shooterRequestFieldTags = new uint[] { 16, 42, 34, 26, 10 };
        
        /// <summary>
        /// -1 means not yet computed; CalcSerializedSize stores the byte count here the first time.
        /// The cached value holds because a message handed out by a builder is not written to
        /// again: builders copy before changing anything.
        /// </summary>
        private int memoizedSerializedSize = -1;
        
        /// <summary>
        /// Private, so new instances come only from the static field or from a builder's
        /// PrepareBuilder, which then fills the fields directly.
        /// </summary>
        private ShooterRequest() { }
        
        /// <summary>
        /// Returns the same object on every call, which is what lets the merge and
        /// MergePlayer-style checks compare against it by reference.
        /// </summary>
        public static ShooterRequest DefaultInstance {
            get { return defaultInstance; }
        }
        
        /// <summary>
        /// Instance-level access to the same default, for the generic base class.
        /// </summary>
        public override ShooterRequest DefaultInstanceForType {
            get { return DefaultInstance; }
        }
        
        /// <summary>
        /// Gives the generic base class the concrete type without a cast.
        /// </summary>
        protected override ShooterRequest ThisMessage {
            get { return this; }
        }
        
        /// <summary>
        /// Wire field 1. session_ starts as "" so Session never yields null, and only hasSession
        /// tells an unset session from one set to the empty string.
        /// </summary>
        public const int SessionFieldNumber = 1;
        private bool hasSession;
        private string session_ = "";
        public bool HasSession {
            get { return hasSession; }
        }
        public string Session {
            get { return session_; }
        }
        
        /// <summary>
        /// Wire field 2, an unsigned 32-bit value, required by IsInitialized.
        /// </summary>
        public const int CodeFieldNumber = 2;
        private bool hasCode;
        private uint code_;
        public bool HasCode {
            get { return hasCode; }
        }
        /// <summary>
        /// uint is not CLS-compliant, so the public property is marked for languages without
        /// unsigned types.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public uint Code {
            get { return code_; }
        }
        
        /// <summary>
        /// Wire field 3, required. player_ stays null until set.
        /// </summary>
        public const int PlayerFieldNumber = 3;
        private bool hasPlayer;
        private global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer player_;
        public bool HasPlayer {
            get { return hasPlayer; }
        }
        /// <summary>
        /// When no player is stored, the getter returns ShooterPlayer.DefaultInstance, so readers
        /// get an empty record rather than null and must use HasPlayer to tell the two apart.
        /// </summary>
        public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer Player {
            get { return player_ ?? global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance; }
        }
        
        /// <summary>
        /// Wire field 4, optional. Like Player, the getter falls back to the default Fight when
        /// none is stored.
        /// </summary>
        public const int FightFieldNumber = 4;
        private bool hasFight;
        private global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight fight_;
        public bool HasFight {
            get { return hasFight; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight Fight {
            get { return fight_ ?? global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance; }
        }
        
        /// <summary>
        /// Wire field 5, optional, with the same default fallback as Fight.
        /// </summary>
        public const int ConsumeFieldNumber = 5;
        private bool hasConsume;
        private global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume consume_;
        public bool HasConsume {
            get { return hasConsume; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume Consume {
            get { return consume_ ?? global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance; }
        }
        
        /// <summary>
        /// Code and player are required, and so are the player's own required fields; session may
        /// be absent. Fight and consume are optional, but once present each must itself be
        /// complete, so a request whose fight lacks its result fails the check.
        /// </summary>
        public override bool IsInitialized {
            get {
                if (!hasCode) return false;
                if (!hasPlayer) return false;
                if (!Player.IsInitialized) return false;
                if (HasFight) {
                    if (!Fight.IsInitialized) return false;
                }
                if (HasConsume) {
                    if (!Consume.IsInitialized) return false;
                }
                return true;
            }
        }
        
        /// <summary>
        /// Writes the present fields in ascending field-number order, passing both the number and
        /// the name to the output stream. The name index refers to the sorted array, so session
        /// uses field_names[4], not [0].
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
            int size = SerializedSize;
            string[] field_names = _shooterRequestFieldNames;
            if (hasSession) {
                output.WriteString(1, field_names[4], Session);
            }
            if (hasCode) {
                // Code goes out as an unsigned varint, so values of 128 and up take more than one
                // byte.
                output.WriteUInt32(2, field_names[0], Code);
            }
            if (hasPlayer) {
                // WriteMessage writes a length prefix, taken from the nested message's
                // SerializedSize, followed by its fields.
                output.WriteMessage(3, field_names[3], Player);
            }
            if (hasFight) {
                output.WriteMessage(4, field_names[2], Fight);
            }
            if (hasConsume) {
                output.WriteMessage(5, field_names[1], Consume);
            }
        }
        
        /// <summary>
        /// Returns the cached count when there is one; otherwise computes it once and caches it.
        /// </summary>
        public override int SerializedSize {
            get {
                int size = memoizedSerializedSize;
                if (size != -1) return size;
                
                return CalcSerializedSize();
            }
        }
        
        /// <summary>
        /// Sums the encoded size of each present field. For example, session "abc" costs 1 tag
        /// byte, 1 length byte and 3 UTF-8 bytes, which is 5. Code 300 costs 1 tag byte plus a
        /// 2-byte varint, which is 3. A request holding only those two fields is therefore 8 bytes.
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
                // ComputeMessageSize counts the tag, the length prefix and the nested message's
                // own SerializedSize, which that message memoizes in turn.
                size += pb::CodedOutputStream.ComputeMessageSize(3, Player);
            }
            if (hasFight) {
                size += pb::CodedOutputStream.ComputeMessageSize(4, Fight);
            }
            if (hasConsume) {
                size += pb::CodedOutputStream.ComputeMessageSize(5, Consume);
            }
            memoizedSerializedSize = size;
            return size;
        }
        
        /// <summary>
        /// Starts from the type's hash and XORs in the hash of each present field. Absent fields
        /// add nothing, so messages that are equal under Equals get the same hash.
        /// </summary>
        public override int GetHashCode() {
            int hash = GetType().GetHashCode();
            if (hasSession) hash ^= session_.GetHashCode();
            if (hasCode) hash ^= code_.GetHashCode();
            // player_ is dereferenced only when hasPlayer is true; every path that sets that flag
            // stores a non-null message, either checked by ThrowIfNull or produced by a builder.
            if (hasPlayer) hash ^= player_.GetHashCode();
            if (hasFight) hash ^= fight_.GetHashCode();
            if (hasConsume) hash ^= consume_.GetHashCode();
            return hash;
        }
        
        /// <summary>
        /// Two requests match only if every field has the same presence and, where present, the
        /// same value. A session explicitly set to "" therefore differs from an unset session.
        /// Nested records use their own Equals, and null or any other type yields false.
        /// </summary>
        public override bool Equals(object obj) {
            ShooterRequest other = obj as ShooterRequest;
            if (other == null) return false;
            if (hasSession != other.hasSession || (hasSession && !session_.Equals(other.session_))) return false;
            if (hasCode != other.hasCode || (hasCode && !code_.Equals(other.code_))) return false;
            if (hasPlayer != other.hasPlayer || (hasPlayer && !player_.Equals(other.player_))) return false;
            if (hasFight != other.hasFight || (hasFight && !fight_.Equals(other.fight_))) return false;
            if (hasConsume != other.hasConsume || (hasConsume && !consume_.Equals(other.consume_))) return false;
            return true;
        }
        
        /// <summary>
        /// Hands each field and its presence flag to the base PrintField, using the same lower-case
        /// names as the field-name array.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
            PrintField("session", hasSession, session_, writer);
            PrintField("code", hasCode, code_, writer);
            PrintField("player", hasPlayer, player_, writer);
            PrintField("fight", hasFight, fight_, writer);
            PrintField("consume", hasConsume, consume_, writer);
        }
        /// <summary>
        /// Every ParseFrom and ParseDelimitedFrom overload takes one route: a fresh builder, a
        /// MergeFrom over the input, then the base builder's BuildParsed to produce the message.
        /// The overloads differ only in input type and in whether an extension registry is
        /// supplied.
        /// </summary>
        public static ShooterRequest ParseFrom(pb::ByteString data) {
            return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
        }
        public static ShooterRequest ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
            return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static ShooterRequest ParseFrom(byte[] data) {
            return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
        }
        public static ShooterRequest ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
            return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static ShooterRequest ParseFrom(global::System.IO.Stream input) {
            return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
        }
        public static ShooterRequest ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
            return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
        }
        /// <summary>
        /// The delimited forms read a length prefix before the message, so several messages can
        /// follow one another in one stream.
        /// </summary>
        public static ShooterRequest ParseDelimitedFrom(global::System.IO.Stream input) {
            return ((Builder) CreateBuilder()).MergeDelimitedFrom(input).BuildParsed();
        }
        public static ShooterRequest ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
            return ((Builder) CreateBuilder()).MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        public static ShooterRequest ParseFrom(pb::ICodedInputStream input) {
            return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
        }
        public static ShooterRequest ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
        }
        /// <summary>
        /// Returns the same instance unchanged; whether a message may still be written is tracked
        /// only by the owning builder's resultIsReadOnly flag.
        /// </summary>
        private ShooterRequest MakeReadOnly() {
            return this;
        }
        
        /// <summary>
        /// The parameterless form starts from the default instance. ToBuilder and
        /// CreateBuilder(prototype) start from an existing message and share it until the first
        /// change copies it.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(ShooterRequest prototype) {
            return new Builder(prototype);
        }
        
        /// <summary>
        /// Copy-on-write builder. result is either a shared message that must not be written
        /// (resultIsReadOnly true) or a private instance that only this builder writes to; every
        /// mutator calls PrepareBuilder first to reach the second state.
        /// </summary>
        public sealed class Builder : pb::GeneratedBuilderLite<ShooterRequest, Builder> {
            private ShooterRequest result;
            private bool resultIsReadOnly;
            
            /// <summary>
            /// A new builder owns nothing yet: it points at the shared default and copies only when
            /// a setter or merge runs.
            /// </summary>
            public Builder() {
                result = DefaultInstance;
                resultIsReadOnly = true;
            }
            
            /// <summary>
            /// Shares the given message without copying. PrepareBuilder copies before any write, so
            /// the prototype passed in is never changed.
            /// </summary>
            internal Builder(ShooterRequest cloneFrom) {
                result = cloneFrom;
                resultIsReadOnly = true;
            }
            
            /// <summary>
            /// Points back at the default. Any private instance built so far is dropped, and a
            /// message already returned by BuildPartial keeps its contents.
            /// </summary>
            public override Builder Clear() {
                result = DefaultInstance;
                resultIsReadOnly = true;
                return this;
            }
            
            /// <summary>
            /// While result is shared, the clone may share it too. Once this builder holds a
            /// private instance, the clone gets its own copy through MergeFrom, so later edits on
            /// either builder stay separate.
            /// </summary>
            public override Builder Clone() {
                if (resultIsReadOnly) {
                    return new Builder(result);
                } else {
                    return new Builder().MergeFrom(result);
                }
            }
            
            public override ShooterRequest DefaultInstanceForType {
                get { return global::com.veltevia.gameserver.shooter.ShooterRequest.DefaultInstance; }
            }
            
            /// <summary>
            /// Returns the message without checking required fields and marks it shared. The next
            /// setter on this builder therefore copies instead of changing what the caller holds.
            /// Two calls with no edits in between return the same reference.
            /// </summary>
            public override ShooterRequest BuildPartial() {
                if (resultIsReadOnly) {
                    // Already shared, so there is nothing to copy and the same message is
                    // returned.
                    return result;
                }
                resultIsReadOnly = true;
                // The builder keeps its reference after this, but the flag makes the next write
                // copy first.
                return result.MakeReadOnly();
            }
            
            /// <summary>
            /// The base builder reads the message through this property; going through
            /// PrepareBuilder hands it a writable instance.
            /// </summary>
            protected override ShooterRequest MessageBeingBuilt {
                get { return PrepareBuilder(); }
            }
            
            /// <summary>
            /// Swaps in a new empty message, marks it writable, then merges the old contents into
            /// it. The flag must be cleared before MergeFrom, because MergeFrom calls
            /// PrepareBuilder again and would otherwise copy a second time; with the flag false
            /// that inner call just returns result. When the original is the default instance, the
            /// merge returns at once and the new message stays empty.
            /// </summary>
            private ShooterRequest PrepareBuilder() {
                if (resultIsReadOnly) {
                    ShooterRequest original = result;
                    result = new ShooterRequest();
                    resultIsReadOnly = false;
                    MergeFrom(original);
                }
                return result;
            }
            
            /// <summary>
            /// Checks the message as it stands, without copying it.
            /// </summary>
            public override bool IsInitialized {
                get { return result.IsInitialized; }
            }
            
            protected override Builder ThisBuilder {
                get { return this; }
            }
            
            /// <summary>
            /// A message of this type takes the typed merge below; any other message goes to the
            /// base builder's generic merge.
            /// </summary>
            public override Builder MergeFrom(pb::IMessageLite other) {
                if (other is ShooterRequest) {
                    return MergeFrom((ShooterRequest) other);
                } else {
                    base.MergeFrom(other);
                    return this;
                }
            }
            
            /// <summary>
            /// Copies only the fields present in other, so absent fields never erase values already
            /// here. Strings and scalars overwrite; nested records merge field by field through the
            /// Merge methods. For example, a builder holding code 7, merged with a message holding
            /// only session "s", ends with code 7 and session "s".
            /// </summary>
            public override Builder MergeFrom(ShooterRequest other) {
                // Merging the shared default would change nothing, so the copy step is skipped
                // entirely.
                if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.DefaultInstance) return this;
                PrepareBuilder();
                if (other.HasSession) {
                    // Assigning through the builder property runs the matching setter, which also
                    // sets the has-flag.
                    Session = other.Session;
                }
                if (other.HasCode) {
                    Code = other.Code;
                }
                if (other.HasPlayer) {
                    MergePlayer(other.Player);
                }
                if (other.HasFight) {
                    MergeFight(other.Fight);
                }
                if (other.HasConsume) {
                    MergeConsume(other.Consume);
                }
                return this;
            }
            
            /// <summary>
            /// Uses the empty extension registry, so no extensions are recognised.
            /// </summary>
            public override Builder MergeFrom(pb::ICodedInputStream input) {
                return MergeFrom(input, pb::ExtensionRegistry.Empty);
            }
            
            /// <summary>
            /// Reads tags until the stream reports no more, storing known fields straight into
            /// result. PrepareBuilder runs first so those direct field writes land on a private
            /// instance. A scalar that appears twice keeps its last value, while a nested record
            /// that appears twice is merged with the earlier one.
            /// </summary>
            public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
                PrepareBuilder();
                uint tag;
                string field_name;
                while (input.ReadTag(out tag, out field_name)) {
                    // A zero tag with a name means the input gave the field by name. The sorted
                    // array is searched with ordinal comparison to match its sort order, and the
                    // index found picks the tag: "player" gives index 3, which gives 26. A name
                    // not in the array goes to ParseUnknownField and the loop continues.
                    if(tag == 0 && field_name != null) {
                        int field_ordinal = global::System.Array.BinarySearch(_shooterRequestFieldNames, field_name, global::System.StringComparer.Ordinal);
                        if(field_ordinal >= 0)
                            tag = _shooterRequestFieldTags[field_ordinal];
                        else {
                            ParseUnknownField(input, extensionRegistry, tag, field_name);
                            continue;
                        }
                    }
                    // Cases match the whole tag, so a known field number arriving with an
                    // unexpected wire type falls through to default and is handled as unknown.
                    switch (tag) {
                        case 0: {
                            // A literal zero tag is not a valid field and aborts the parse with an
                            // exception.
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                        default: {
                            // An end-group tag ends this message when it is being read as a group
                            // inside an outer message; the builder returns with what it has so
                            // far. Every other unrecognised tag is passed to ParseUnknownField.
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return this;
                            }
                            ParseUnknownField(input, extensionRegistry, tag, field_name);
                            break;
                        }
                        case 10: {
                            // ReadString fills the field by ref and returns whether it read a
                            // value; that result becomes the presence flag.
                            result.hasSession = input.ReadString(ref result.session_);
                            break;
                        }
                        case 16: {
                            // Code is read as an unsigned varint, matching how WriteTo emits it.
                            result.hasCode = input.ReadUInt32(ref result.code_);
                            break;
                        }
                        case 26: {
                            // The nested player is read into a fresh sub-builder, seeded with any
                            // player already parsed, so a repeat of field 3 adds to the first
                            // occurrence instead of replacing it. BuildPartial skips the
                            // required-field check here; the outer IsInitialized covers the
                            // player's fields.
                            global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.CreateBuilder();
                            if (result.hasPlayer) {
                                subBuilder.MergeFrom(Player);
                            }
                            input.ReadMessage(subBuilder, extensionRegistry);
                            // Assigning through the Player property runs SetPlayer, which sets
                            // hasPlayer.
                            Player = subBuilder.BuildPartial();
                            break;
                        }
                        case 34: {
                            // Same merge-on-repeat handling as the player case, for field 4.
                            global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.CreateBuilder();
                            if (result.hasFight) {
                                subBuilder.MergeFrom(Fight);
                            }
                            input.ReadMessage(subBuilder, extensionRegistry);
                            Fight = subBuilder.BuildPartial();
                            break;
                        }
                        case 42: {
                            // Same handling again, for field 5.
                            global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.CreateBuilder();
                            if (result.hasConsume) {
                                subBuilder.MergeFrom(Consume);
                            }
                            input.ReadMessage(subBuilder, extensionRegistry);
                            Consume = subBuilder.BuildPartial();
                            break;
                        }
                    }
                }
                
                // Running out of input ends the loop normally, and the builder is returned with
                // whatever fields were read, complete or not.
                return this;
            }
            
            
            public bool HasSession {
                get { return result.hasSession; }
            }
            public string Session {
                get { return result.Session; }
                set { SetSession(value); }
            }
            /// <summary>
            /// Null is rejected before the copy step, so a failed call leaves the builder
            /// untouched. The empty string is accepted and counts as present.
            /// </summary>
            public Builder SetSession(string value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                result.hasSession = true;
                result.session_ = value;
                return this;
            }
            /// <summary>
            /// Resets both the flag and the value to "", so later reads match a session that was
            /// never set.
            /// </summary>
            public Builder ClearSession() {
                PrepareBuilder();
                result.hasSession = false;
                result.session_ = "";
                return this;
            }
            
            public bool HasCode {
                get { return result.hasCode; }
            }
            [global::System.CLSCompliant(false)]
            public uint Code {
                get { return result.Code; }
                set { SetCode(value); }
            }
            /// <summary>
            /// Any uint is accepted with no range check; 0 is stored and marked present, unlike a
            /// cleared field.
            /// </summary>
            [global::System.CLSCompliant(false)]
            public Builder SetCode(uint value) {
                PrepareBuilder();
                result.hasCode = true;
                result.code_ = value;
                return this;
            }
            /// <summary>
            /// Clearing restores 0 and drops the flag, so HasCode becomes false and IsInitialized
            /// fails until a code is set again.
            /// </summary>
            public Builder ClearCode() {
                PrepareBuilder();
                result.hasCode = false;
                result.code_ = 0;
                return this;
            }
            
            public bool HasPlayer {
                get { return result.hasPlayer; }
            }
            public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer Player {
                get { return result.Player; }
                set { SetPlayer(value); }
            }
            /// <summary>
            /// Stores the given message reference itself rather than a copy.
            /// </summary>
            public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                result.hasPlayer = true;
                result.player_ = value;
                return this;
            }
            /// <summary>
            /// Calls Build, not BuildPartial, on the given builder, so the library's required-field
            /// check for the player applies at this point.
            /// </summary>
            public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.Builder builderForValue) {
                pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
                PrepareBuilder();
                result.hasPlayer = true;
                result.player_ = builderForValue.Build();
                return this;
            }
            /// <summary>
            /// When a non-default player is already present, a builder seeded with it merges value
            /// on top: fields set in value win and the rest are kept. For example, an existing
            /// player with name "a" and level 3, merged with a value holding only level 5, ends
            /// with name "a" and level 5. Otherwise value is taken by reference.
            /// </summary>
            public Builder MergePlayer(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                if (result.hasPlayer &&
                    result.player_ != global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance) {
                    result.player_ = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.CreateBuilder(result.player_).MergeFrom(value).BuildPartial();
                } else {
                    result.player_ = value;
                }
                // The flag is set on both branches, so after a merge the player always counts as
                // present.
                result.hasPlayer = true;
                return this;
            }
            /// <summary>
            /// Puts the reference back to null; the Player getter then reports the default
            /// instance, and HasPlayer is false.
            /// </summary>
            public Builder ClearPlayer() {
                PrepareBuilder();
                result.hasPlayer = false;
                result.player_ = null;
                return this;
            }
            
            public bool HasFight {
                get { return result.hasFight; }
            }
            public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight Fight {
                get { return result.Fight; }
                set { SetFight(value); }
            }
            /// <summary>
            /// Stores the fight reference as given, with the same null check as SetPlayer.
            /// </summary>
            public Builder SetFight(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                result.hasFight = true;
                result.fight_ = value;
                return this;
            }
            /// <summary>
            /// Build on the fight builder applies its required-field check, so a fight missing its
            /// enemy id or result is refused here.
            /// </summary>
            public Builder SetFight(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.Builder builderForValue) {
                pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
                PrepareBuilder();
                result.hasFight = true;
                result.fight_ = builderForValue.Build();
                return this;
            }
            /// <summary>
            /// Same merge rule as MergePlayer: an existing fight's enemy id survives a merge whose
            /// value carries only a result.
            /// </summary>
            public Builder MergeFight(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                if (result.hasFight &&
                    result.fight_ != global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance) {
                    result.fight_ = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.CreateBuilder(result.fight_).MergeFrom(value).BuildPartial();
                } else {
                    result.fight_ = value;
                }
                result.hasFight = true;
                return this;
            }
            /// <summary>
            /// Drops the fight; since it is optional, the request stays initialized without it.
            /// </summary>
            public Builder ClearFight() {
                PrepareBuilder();
                result.hasFight = false;
                result.fight_ = null;
                return this;
            }
            
            public bool HasConsume {
                get { return result.hasConsume; }
            }
            public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume Consume {
                get { return result.Consume; }
                set { SetConsume(value); }
            }
            /// <summary>
            /// Stores the consume reference as given, rejecting null before any copy.
            /// </summary>
            public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                result.hasConsume = true;
                result.consume_ = value;
                return this;
            }
            public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.Builder builderForValue) {
                pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
                PrepareBuilder();
                result.hasConsume = true;
                result.consume_ = builderForValue.Build();
                return this;
            }
            /// <summary>
            /// Merging keeps the existing item id when value has only an item count, and the count
            /// in value replaces the old one.
            /// </summary>
            public Builder MergeConsume(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume value) {
                pb::ThrowHelper.ThrowIfNull(value, "value");
                PrepareBuilder();
                if (result.hasConsume &&
                    result.consume_ != global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance) {
                    result.consume_ = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.CreateBuilder(result.consume_).MergeFrom(value).BuildPartial();
                } else {
                    result.consume_ = value;
                }
                result.hasConsume = true;
                return this;
            }
            /// <summary>
            /// Drops the consume record; like fight, it is optional.
            /// </summary>
            public Builder ClearConsume() {
                PrepareBuilder();
                result.hasConsume = false;
                result.consume_ = null;
                return this;
            }
        }
        /// <summary>
        /// Reading the Descriptor of Proto.ShooterRequest forces that class's static initialisation
        /// before this type is first used; the comparison result itself is discarded.
        /// </summary>
        static ShooterRequest() {
            object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
        }
        
        /// <summary>
        /// Holds the three nested record types. Each repeats the outer pattern: a default instance,
        /// presence flags, a memoized size and a copy-on-write builder.
        /// </summary>
        public static class Types {
        /// <summary>
        /// Player record carried in field 3 of the request. Its fields are numbered 1 to 4 and 6 to
        /// 9; number 5 is not used by this type.
        /// </summary>
        public sealed class ShooterPlayer : pb::GeneratedMessageLite<ShooterPlayer, ShooterPlayer.Builder> {
            private static readonly ShooterPlayer defaultInstance = new ShooterPlayer().MakeReadOnly();
            /// <summary>
            /// Sorted names paired with the tags below: "weapon1" is at index 4 and maps to 50,
            /// which is field 6 with wire type 2, (6 &lt;&lt; 3) | 2. "level" maps to 32, field 4
            /// as a varint.
            /// </summary>
            private static readonly string[] _shooterPlayerFieldNames = new string[] { "level", "name", "private_id", "public_id", "weapon1", "weapon1_levels", "weapon2", "weapon2_levels" };
            private static readonly uint[] _shooterPlayerFieldTags = new uint[] { 32, 26, 18, 10, 50, 58, 66, 74 };
            
            private int memoizedSerializedSize = -1;
            
            private ShooterPlayer() { }
            
            /// <summary>
            /// Same shared empty instance as the outer type, used as the fallback when a request
            /// has no player.
            /// </summary>
            public static ShooterPlayer DefaultInstance {
                get { return defaultInstance; }
            }
            
            public override ShooterPlayer DefaultInstanceForType {
                get { return DefaultInstance; }
            }
            
            protected override ShooterPlayer ThisMessage {
                get { return this; }
            }
            
            /// <summary>
            /// Public id is the only optional field of this record.
            /// </summary>
            public const int PublicIdFieldNumber = 1;
            private bool hasPublicId;
            private string publicId_ = "";
            public bool HasPublicId {
                get { return hasPublicId; }
            }
            public string PublicId {
                get { return publicId_; }
            }
            
            public const int PrivateIdFieldNumber = 2;
            private bool hasPrivateId;
            private string privateId_ = "";
            public bool HasPrivateId {
                get { return hasPrivateId; }
            }
            public string PrivateId {
                get { return privateId_; }
            }
            
            public const int NameFieldNumber = 3;
            private bool hasName;
            private string name_ = "";
            public bool HasName {
                get { return hasName; }
            }
            public string Name {
                get { return name_; }
            }
            
            /// <summary>
            /// Level is a signed int32. A negative level is encoded as a ten-byte varint, so it
            /// costs more on the wire than any positive level.
            /// </summary>
            public const int LevelFieldNumber = 4;
            private bool hasLevel;
            private int level_;
            public bool HasLevel {
                get { return hasLevel; }
            }
            public int Level {
                get { return level_; }
            }
            
            /// <summary>
            /// Numbering jumps from 4 to 6 here, so these constants, not the declaration order,
            /// give the wire numbers.
            /// </summary>
            public const int Weapon1FieldNumber = 6;
            private bool hasWeapon1;
            private string weapon1_ = "";
            public bool HasWeapon1 {
                get { return hasWeapon1; }
            }
            public string Weapon1 {
                get { return weapon1_; }
            }
            
            public const int Weapon1LevelsFieldNumber = 7;
            private bool hasWeapon1Levels;
            private string weapon1Levels_ = "";
            public bool HasWeapon1Levels {
                get { return hasWeapon1Levels; }
            }
            public string Weapon1Levels {
                get { return weapon1Levels_; }
            }
            
            public const int Weapon2FieldNumber = 8;
            private bool hasWeapon2;
            private string weapon2_ = "";
            public bool HasWeapon2 {
                get { return hasWeapon2; }
            }
            public string Weapon2 {
                get { return weapon2_; }
            }
            
            public const int Weapon2LevelsFieldNumber = 9;
            private bool hasWeapon2Levels;
            private string weapon2Levels_ = "";
            public bool HasWeapon2Levels {
                get { return hasWeapon2Levels; }
            }
            public string Weapon2Levels {
                get { return weapon2Levels_; }
            }
            
            /// <summary>
            /// Every field except public_id is required. A player missing only its public id
            /// passes, while one missing weapon2_levels fails, and that failure makes the whole
            /// request fail IsInitialized.
            /// </summary>
            public override bool IsInitialized {
                get {
                    if (!hasPrivateId) return false;
                    if (!hasName) return false;
                    if (!hasLevel) return false;
                    if (!hasWeapon1) return false;
                    if (!hasWeapon1Levels) return false;
                    if (!hasWeapon2) return false;
                    if (!hasWeapon2Levels) return false;
                    return true;
                }
            }
            
            /// <summary>
            /// Writes present fields in number order, 1 to 4 and then 6 to 9. The name indices
            /// follow the sorted array: public_id is index 3 and private_id is index 2.
            /// </summary>
            public override void WriteTo(pb::ICodedOutputStream output) {
                int size = SerializedSize;
                string[] field_names = _shooterPlayerFieldNames;
                if (hasPublicId) {
                    output.WriteString(1, field_names[3], PublicId);
                }
                if (hasPrivateId) {
                    output.WriteString(2, field_names[2], PrivateId);
                }
                if (hasName) {
                    output.WriteString(3, field_names[1], Name);
                }
                if (hasLevel) {
                    output.WriteInt32(4, field_names[0], Level);
                }
                if (hasWeapon1) {
                    output.WriteString(6, field_names[4], Weapon1);
                }
                if (hasWeapon1Levels) {
                    output.WriteString(7, field_names[5], Weapon1Levels);
                }
                if (hasWeapon2) {
                    output.WriteString(8, field_names[6], Weapon2);
                }
                if (hasWeapon2Levels) {
                    output.WriteString(9, field_names[7], Weapon2Levels);
                }
            }
            
            /// <summary>
            /// Cached after the first computation, as in the outer type.
            /// </summary>
            public override int SerializedSize {
                get {
                    int size = memoizedSerializedSize;
                    if (size != -1) return size;
                    
                    return CalcSerializedSize();
                }
            }
            
            /// <summary>
            /// Each string costs its tag byte, a length varint and its UTF-8 bytes. A player named
            /// "Bob" at level 12 with no other fields takes (1 + 1 + 3) + (1 + 1) = 7 bytes.
            /// </summary>
            private int CalcSerializedSize() {
                int size = memoizedSerializedSize;
                if (size != -1) return size;
                
                size = 0;
                if (hasPublicId) {
                    size += pb::CodedOutputStream.ComputeStringSize(1, PublicId);
                }
                if (hasPrivateId) {
                    size += pb::CodedOutputStream.ComputeStringSize(2, PrivateId);
                }
                if (hasName) {
                    size += pb::CodedOutputStream.ComputeStringSize(3, Name);
                }
                if (hasLevel) {
                    size += pb::CodedOutputStream.ComputeInt32Size(4, Level);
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
                memoizedSerializedSize = size;
                return size;
            }
            
            /// <summary>
            /// Same presence-gated XOR scheme as the outer message, over eight fields.
            /// </summary>
            public override int GetHashCode() {
                int hash = GetType().GetHashCode();
                if (hasPublicId) hash ^= publicId_.GetHashCode();
                if (hasPrivateId) hash ^= privateId_.GetHashCode();
                if (hasName) hash ^= name_.GetHashCode();
                if (hasLevel) hash ^= level_.GetHashCode();
                if (hasWeapon1) hash ^= weapon1_.GetHashCode();
                if (hasWeapon1Levels) hash ^= weapon1Levels_.GetHashCode();
                if (hasWeapon2) hash ^= weapon2_.GetHashCode();
                if (hasWeapon2Levels) hash ^= weapon2Levels_.GetHashCode();
                return hash;
            }
            
            /// <summary>
            /// Compares presence and value field by field; level uses int equality and the strings
            /// use ordinal string equality.
            /// </summary>
            public override bool Equals(object obj) {
                ShooterPlayer other = obj as ShooterPlayer;
                if (other == null) return false;
                if (hasPublicId != other.hasPublicId || (hasPublicId && !publicId_.Equals(other.publicId_))) return false;
                if (hasPrivateId != other.hasPrivateId || (hasPrivateId && !privateId_.Equals(other.privateId_))) return false;
                if (hasName != other.hasName || (hasName && !name_.Equals(other.name_))) return false;
                if (hasLevel != other.hasLevel || (hasLevel && !level_.Equals(other.level_))) return false;
                if (hasWeapon1 != other.hasWeapon1 || (hasWeapon1 && !weapon1_.Equals(other.weapon1_))) return false;
                if (hasWeapon1Levels != other.hasWeapon1Levels || (hasWeapon1Levels && !weapon1Levels_.Equals(other.weapon1Levels_))) return false;
                if (hasWeapon2 != other.hasWeapon2 || (hasWeapon2 && !weapon2_.Equals(other.weapon2_))) return false;
                if (hasWeapon2Levels != other.hasWeapon2Levels || (hasWeapon2Levels && !weapon2Levels_.Equals(other.weapon2Levels_))) return false;
                return true;
            }
            
            /// <summary>
            /// Prints in field-number order, using the underscore names.
            /// </summary>
            public override void PrintTo(global::System.IO.TextWriter writer) {
                PrintField("public_id", hasPublicId, publicId_, writer);
                PrintField("private_id", hasPrivateId, privateId_, writer);
                PrintField("name", hasName, name_, writer);
                PrintField("level", hasLevel, level_, writer);
                PrintField("weapon1", hasWeapon1, weapon1_, writer);
                PrintField("weapon1_levels", hasWeapon1Levels, weapon1Levels_, writer);
                PrintField("weapon2", hasWeapon2, weapon2_, writer);
                PrintField("weapon2_levels", hasWeapon2Levels, weapon2Levels_, writer);
            }
            /// <summary>
            /// These entry points mirror the outer ParseFrom family, so a player record can also be
            /// decoded on its own.
            /// </summary>
            public static ShooterPlayer ParseFrom(pb::ByteString data) {
                return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(byte[] data) {
                return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(global::System.IO.Stream input) {
                return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
            }
            public static ShooterPlayer ParseDelimitedFrom(global::System.IO.Stream input) {
                return ((Builder) CreateBuilder()).MergeDelimitedFrom(input).BuildParsed();
            }
            public static ShooterPlayer ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(pb::ICodedInputStream input) {
                return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
            }
            public static ShooterPlayer ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
            }
            private ShooterPlayer MakeReadOnly() {
                return this;
            }
            
            /// <summary>
            /// Builders for this record are created by the outer parser, by MergePlayer and by
            /// callers that pass one to SetPlayer.
            /// </summary>
            public static Builder CreateBuilder() { return new Builder(); }
            public override Builder ToBuilder() { return CreateBuilder(this); }
            public override Builder CreateBuilderForType() { return new Builder(); }
            public static Builder CreateBuilder(ShooterPlayer prototype) {
                return new Builder(prototype);
            }
            
            /// <summary>
            /// Same copy-on-write builder as the outer one. result is shared while resultIsReadOnly
            /// is true and private once a setter runs.
            /// </summary>
            public sealed class Builder : pb::GeneratedBuilderLite<ShooterPlayer, Builder> {
                private ShooterPlayer result;
                private bool resultIsReadOnly;
                
                public Builder() {
                    result = DefaultInstance;
                    resultIsReadOnly = true;
                }
                
                /// <summary>
                /// Shares the prototype; MergePlayer relies on this together with PrepareBuilder's
                /// copy, so the player already held by a request is not changed during a merge.
                /// </summary>
                internal Builder(ShooterPlayer cloneFrom) {
                    result = cloneFrom;
                    resultIsReadOnly = true;
                }
                
                public override Builder Clear() {
                    result = DefaultInstance;
                    resultIsReadOnly = true;
                    return this;
                }
                
                /// <summary>
                /// Shares while the current message is read-only; otherwise copies through
                /// MergeFrom.
                /// </summary>
                public override Builder Clone() {
                    if (resultIsReadOnly) {
                        return new Builder(result);
                    } else {
                        return new Builder().MergeFrom(result);
                    }
                }
                
                public override ShooterPlayer DefaultInstanceForType {
                    get { return global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance; }
                }
                
                /// <summary>
                /// Returns without checking required fields; this is the call the outer parser and
                /// MergePlayer use.
                /// </summary>
                public override ShooterPlayer BuildPartial() {
                    if (resultIsReadOnly) {
                        return result;
                    }
                    resultIsReadOnly = true;
                    return result.MakeReadOnly();
                }
                
                protected override ShooterPlayer MessageBeingBuilt {
                    get { return PrepareBuilder(); }
                }
                
                /// <summary>
                /// Same copy step as the outer builder: the flag is cleared before the merge, so
                /// the nested MergeFrom does not copy again.
                /// </summary>
                private ShooterPlayer PrepareBuilder() {
                    if (resultIsReadOnly) {
                        ShooterPlayer original = result;
                        result = new ShooterPlayer();
                        resultIsReadOnly = false;
                        MergeFrom(original);
                    }
                    return result;
                }
                
                public override bool IsInitialized {
                    get { return result.IsInitialized; }
                }
                
                protected override Builder ThisBuilder {
                    get { return this; }
                }
                
                public override Builder MergeFrom(pb::IMessageLite other) {
                    if (other is ShooterPlayer) {
                        return MergeFrom((ShooterPlayer) other);
                    } else {
                        base.MergeFrom(other);
                        return this;
                    }
                }
                
                /// <summary>
                /// Overwrites each field present in other. All fields are strings or ints, so
                /// nothing is merged deeper at this level.
                /// </summary>
                public override Builder MergeFrom(ShooterPlayer other) {
                    // Skips the copy when merging the shared default, which is what the outer
                    // merge passes when a request's player is empty.
                    if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance) return this;
                    PrepareBuilder();
                    if (other.HasPublicId) {
                        PublicId = other.PublicId;
                    }
                    if (other.HasPrivateId) {
                        PrivateId = other.PrivateId;
                    }
                    if (other.HasName) {
                        Name = other.Name;
                    }
                    if (other.HasLevel) {
                        Level = other.Level;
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
                    return this;
                }
                
                public override Builder MergeFrom(pb::ICodedInputStream input) {
                    return MergeFrom(input, pb::ExtensionRegistry.Empty);
                }
                
                /// <summary>
                /// Name lookup works as in the outer parser: "name" gives index 1, which gives 26.
                /// Here tag 26 means the player's name, while in the outer parser it means the
                /// player field, because tags are scoped to each message type.
                /// </summary>
                public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
                    PrepareBuilder();
                    uint tag;
                    string field_name;
                    while (input.ReadTag(out tag, out field_name)) {
                        if(tag == 0 && field_name != null) {
                            int field_ordinal = global::System.Array.BinarySearch(_shooterPlayerFieldNames, field_name, global::System.StringComparer.Ordinal);
                            if(field_ordinal >= 0)
                                tag = _shooterPlayerFieldTags[field_ordinal];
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
                                result.hasPublicId = input.ReadString(ref result.publicId_);
                                break;
                            }
                            case 18: {
                                result.hasPrivateId = input.ReadString(ref result.privateId_);
                                break;
                            }
                            case 26: {
                                result.hasName = input.ReadString(ref result.name_);
                                break;
                            }
                            // Level is read as a signed varint into level_.
                            case 32: {
                                result.hasLevel = input.ReadInt32(ref result.level_);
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
                        }
                    }
                    
                    return this;
                }
                
                
                public bool HasPublicId {
                    get { return result.hasPublicId; }
                }
                public string PublicId {
                    get { return result.PublicId; }
                    set { SetPublicId(value); }
                }
                /// <summary>
                /// Rejects null before copying, like every string setter in these builders; "" is
                /// stored and counts as present.
                /// </summary>
                public Builder SetPublicId(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasPublicId = true;
                    result.publicId_ = value;
                    return this;
                }
                public Builder ClearPublicId() {
                    PrepareBuilder();
                    result.hasPublicId = false;
                    result.publicId_ = "";
                    return this;
                }
                
                public bool HasPrivateId {
                    get { return result.hasPrivateId; }
                }
                public string PrivateId {
                    get { return result.PrivateId; }
                    set { SetPrivateId(value); }
                }
                /// <summary>
                /// Private id is required by IsInitialized, so clearing it makes the player
                /// incomplete.
                /// </summary>
                public Builder SetPrivateId(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasPrivateId = true;
                    result.privateId_ = value;
                    return this;
                }
                public Builder ClearPrivateId() {
                    PrepareBuilder();
                    result.hasPrivateId = false;
                    result.privateId_ = "";
                    return this;
                }
                
                public bool HasName {
                    get { return result.hasName; }
                }
                public string Name {
                    get { return result.Name; }
                    set { SetName(value); }
                }
                public Builder SetName(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasName = true;
                    result.name_ = value;
                    return this;
                }
                public Builder ClearName() {
                    PrepareBuilder();
                    result.hasName = false;
                    result.name_ = "";
                    return this;
                }
                
                public bool HasLevel {
                    get { return result.hasLevel; }
                }
                public int Level {
                    get { return result.Level; }
                    set { SetLevel(value); }
                }
                /// <summary>
                /// Accepts any int, including zero and negatives, with no range check.
                /// </summary>
                public Builder SetLevel(int value) {
                    PrepareBuilder();
                    result.hasLevel = true;
                    result.level_ = value;
                    return this;
                }
                /// <summary>
                /// Clearing sets level to 0 and drops the flag, so a cleared level differs from an
                /// explicit level 0 under Equals and IsInitialized.
                /// </summary>
                public Builder ClearLevel() {
                    PrepareBuilder();
                    result.hasLevel = false;
                    result.level_ = 0;
                    return this;
                }
                
                public bool HasWeapon1 {
                    get { return result.hasWeapon1; }
                }
                public string Weapon1 {
                    get { return result.Weapon1; }
                    set { SetWeapon1(value); }
                }
                /// <summary>
                /// Weapon and weapon-levels strings are stored as given, with no parsing or format
                /// check.
                /// </summary>
                public Builder SetWeapon1(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasWeapon1 = true;
                    result.weapon1_ = value;
                    return this;
                }
                public Builder ClearWeapon1() {
                    PrepareBuilder();
                    result.hasWeapon1 = false;
                    result.weapon1_ = "";
                    return this;
                }
                
                public bool HasWeapon1Levels {
                    get { return result.hasWeapon1Levels; }
                }
                public string Weapon1Levels {
                    get { return result.Weapon1Levels; }
                    set { SetWeapon1Levels(value); }
                }
                public Builder SetWeapon1Levels(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasWeapon1Levels = true;
                    result.weapon1Levels_ = value;
                    return this;
                }
                public Builder ClearWeapon1Levels() {
                    PrepareBuilder();
                    result.hasWeapon1Levels = false;
                    result.weapon1Levels_ = "";
                    return this;
                }
                
                public bool HasWeapon2 {
                    get { return result.hasWeapon2; }
                }
                public string Weapon2 {
                    get { return result.Weapon2; }
                    set { SetWeapon2(value); }
                }
                public Builder SetWeapon2(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasWeapon2 = true;
                    result.weapon2_ = value;
                    return this;
                }
                public Builder ClearWeapon2() {
                    PrepareBuilder();
                    result.hasWeapon2 = false;
                    result.weapon2_ = "";
                    return this;
                }
                
                public bool HasWeapon2Levels {
                    get { return result.hasWeapon2Levels; }
                }
                public string Weapon2Levels {
                    get { return result.Weapon2Levels; }
                    set { SetWeapon2Levels(value); }
                }
                public Builder SetWeapon2Levels(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasWeapon2Levels = true;
                    result.weapon2Levels_ = value;
                    return this;
                }
                public Builder ClearWeapon2Levels() {
                    PrepareBuilder();
                    result.hasWeapon2Levels = false;
                    result.weapon2Levels_ = "";
                    return this;
                }
            }
            /// <summary>
            /// Same initialisation trigger as the outer static constructor.
            /// </summary>
            static ShooterPlayer() {
                object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
            }
        }
        
        /// <summary>
        /// Fight record, field 4 of the request, holding two required strings: an enemy id and a
        /// result.
        /// </summary>
        public sealed class Fight : pb::GeneratedMessageLite<Fight, Fight.Builder> {
            private static readonly Fight defaultInstance = new Fight().MakeReadOnly();
            /// <summary>
            /// Tags: enemy_id is field 1, giving 10, and result is field 2, giving 18; both are
            /// length-delimited.
            /// </summary>
            private static readonly string[] _fightFieldNames = new string[] { "enemy_id", "result" };
            private static readonly uint[] _fightFieldTags = new uint[] { 10, 18 };
            
            private int memoizedSerializedSize = -1;
            
            private Fight() { }
            
            public static Fight DefaultInstance {
                get { return defaultInstance; }
            }
            
            public override Fight DefaultInstanceForType {
                get { return DefaultInstance; }
            }
            
            protected override Fight ThisMessage {
                get { return this; }
            }
            
            public const int EnemyIdFieldNumber = 1;
            private bool hasEnemyId;
            private string enemyId_ = "";
            public bool HasEnemyId {
                get { return hasEnemyId; }
            }
            public string EnemyId {
                get { return enemyId_; }
            }
            
            public const int ResultFieldNumber = 2;
            private bool hasResult;
            private string result_ = "";
            public bool HasResult {
                get { return hasResult; }
            }
            public string Result {
                get { return result_; }
            }
            
            /// <summary>
            /// Both fields are required, so a fight is incomplete until both are set.
            /// </summary>
            public override bool IsInitialized {
                get {
                    if (!hasEnemyId) return false;
                    if (!hasResult) return false;
                    return true;
                }
            }
            
            /// <summary>
            /// Writes enemy id, then result; their names sit at the same indices as their field
            /// order here.
            /// </summary>
            public override void WriteTo(pb::ICodedOutputStream output) {
                int size = SerializedSize;
                string[] field_names = _fightFieldNames;
                if (hasEnemyId) {
                    output.WriteString(1, field_names[0], EnemyId);
                }
                if (hasResult) {
                    output.WriteString(2, field_names[1], Result);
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
            /// For example, enemy id "e1" and result "win" give (1 + 1 + 2) + (1 + 1 + 3) = 9
            /// bytes.
            /// </summary>
            private int CalcSerializedSize() {
                int size = memoizedSerializedSize;
                if (size != -1) return size;
                
                size = 0;
                if (hasEnemyId) {
                    size += pb::CodedOutputStream.ComputeStringSize(1, EnemyId);
                }
                if (hasResult) {
                    size += pb::CodedOutputStream.ComputeStringSize(2, Result);
                }
                memoizedSerializedSize = size;
                return size;
            }
            
            public override int GetHashCode() {
                int hash = GetType().GetHashCode();
                if (hasEnemyId) hash ^= enemyId_.GetHashCode();
                if (hasResult) hash ^= result_.GetHashCode();
                return hash;
            }
            
            /// <summary>
            /// Two fights match only when both fields agree in presence and value.
            /// </summary>
            public override bool Equals(object obj) {
                Fight other = obj as Fight;
                if (other == null) return false;
                if (hasEnemyId != other.hasEnemyId || (hasEnemyId && !enemyId_.Equals(other.enemyId_))) return false;
                if (hasResult != other.hasResult || (hasResult && !result_.Equals(other.result_))) return false;
                return true;
            }
            
            public override void PrintTo(global::System.IO.TextWriter writer) {
                PrintField("enemy_id", hasEnemyId, enemyId_, writer);
                PrintField("result", hasResult, result_, writer);
            }
            public static Fight ParseFrom(pb::ByteString data) {
                return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
            }
            public static Fight ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
            }
            public static Fight ParseFrom(byte[] data) {
                return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
            }
            public static Fight ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
            }
            public static Fight ParseFrom(global::System.IO.Stream input) {
                return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
            }
            public static Fight ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
            }
            public static Fight ParseDelimitedFrom(global::System.IO.Stream input) {
                return ((Builder) CreateBuilder()).MergeDelimitedFrom(input).BuildParsed();
            }
            public static Fight ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
            }
            public static Fight ParseFrom(pb::ICodedInputStream input) {
                return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
            }
            public static Fight ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
            }
            private Fight MakeReadOnly() {
                return this;
            }
            
            public static Builder CreateBuilder() { return new Builder(); }
            public override Builder ToBuilder() { return CreateBuilder(this); }
            public override Builder CreateBuilderForType() { return new Builder(); }
            public static Builder CreateBuilder(Fight prototype) {
                return new Builder(prototype);
            }
            
            /// <summary>
            /// In this builder the lower-case result field is the message under construction, while
            /// the Result property is the fight's own result string; result.Result reads the fight
            /// field of the message being built.
            /// </summary>
            public sealed class Builder : pb::GeneratedBuilderLite<Fight, Builder> {
                private Fight result;
                private bool resultIsReadOnly;
                
                public Builder() {
                    result = DefaultInstance;
                    resultIsReadOnly = true;
                }
                
                internal Builder(Fight cloneFrom) {
                    result = cloneFrom;
                    resultIsReadOnly = true;
                }
                
                public override Builder Clear() {
                    result = DefaultInstance;
                    resultIsReadOnly = true;
                    return this;
                }
                
                public override Builder Clone() {
                    if (resultIsReadOnly) {
                        return new Builder(result);
                    } else {
                        return new Builder().MergeFrom(result);
                    }
                }
                
                public override Fight DefaultInstanceForType {
                    get { return global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance; }
                }
                
                /// <summary>
                /// Returns the fight as it stands; the outer parser relies on this, and the outer
                /// IsInitialized checks the two required fields later.
                /// </summary>
                public override Fight BuildPartial() {
                    if (resultIsReadOnly) {
                        return result;
                    }
                    resultIsReadOnly = true;
                    return result.MakeReadOnly();
                }
                
                protected override Fight MessageBeingBuilt {
                    get { return PrepareBuilder(); }
                }
                
                /// <summary>
                /// Same copy-before-write step as the other builders.
                /// </summary>
                private Fight PrepareBuilder() {
                    if (resultIsReadOnly) {
                        Fight original = result;
                        result = new Fight();
                        resultIsReadOnly = false;
                        MergeFrom(original);
                    }
                    return result;
                }
                
                public override bool IsInitialized {
                    get { return result.IsInitialized; }
                }
                
                protected override Builder ThisBuilder {
                    get { return this; }
                }
                
                public override Builder MergeFrom(pb::IMessageLite other) {
                    if (other is Fight) {
                        return MergeFrom((Fight) other);
                    } else {
                        base.MergeFrom(other);
                        return this;
                    }
                }
                
                /// <summary>
                /// Assignments go through the EnemyId and Result properties, so each runs its
                /// setter and sets the has-flag.
                /// </summary>
                public override Builder MergeFrom(Fight other) {
                    if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance) return this;
                    PrepareBuilder();
                    if (other.HasEnemyId) {
                        EnemyId = other.EnemyId;
                    }
                    if (other.HasResult) {
                        Result = other.Result;
                    }
                    return this;
                }
                
                public override Builder MergeFrom(pb::ICodedInputStream input) {
                    return MergeFrom(input, pb::ExtensionRegistry.Empty);
                }
                
                /// <summary>
                /// Only tags 10 and 18 are fields of a fight; any other tag goes to the default
                /// branch.
                /// </summary>
                public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
                    PrepareBuilder();
                    uint tag;
                    string field_name;
                    while (input.ReadTag(out tag, out field_name)) {
                        if(tag == 0 && field_name != null) {
                            int field_ordinal = global::System.Array.BinarySearch(_fightFieldNames, field_name, global::System.StringComparer.Ordinal);
                            if(field_ordinal >= 0)
                                tag = _fightFieldTags[field_ordinal];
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
                                result.hasEnemyId = input.ReadString(ref result.enemyId_);
                                break;
                            }
                            case 18: {
                                result.hasResult = input.ReadString(ref result.result_);
                                break;
                            }
                        }
                    }
                    
                    return this;
                }
                
                
                public bool HasEnemyId {
                    get { return result.hasEnemyId; }
                }
                public string EnemyId {
                    get { return result.EnemyId; }
                    set { SetEnemyId(value); }
                }
                /// <summary>
                /// Rejects null before copying; an empty enemy id is accepted and counts as
                /// present.
                /// </summary>
                public Builder SetEnemyId(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasEnemyId = true;
                    result.enemyId_ = value;
                    return this;
                }
                public Builder ClearEnemyId() {
                    PrepareBuilder();
                    result.hasEnemyId = false;
                    result.enemyId_ = "";
                    return this;
                }
                
                public bool HasResult {
                    get { return result.hasResult; }
                }
                public string Result {
                    get { return result.Result; }
                    set { SetResult(value); }
                }
                /// <summary>
                /// Sets the fight's Result field, not the builder's result message.
                /// </summary>
                public Builder SetResult(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasResult = true;
                    result.result_ = value;
                    return this;
                }
                public Builder ClearResult() {
                    PrepareBuilder();
                    result.hasResult = false;
                    result.result_ = "";
                    return this;
                }
            }
            static Fight() {
                object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
            }
        }
        
        /// <summary>
        /// Consume record, field 5 of the request: a required item id string and a required signed
        /// item count.
        /// </summary>
        public sealed class Consume : pb::GeneratedMessageLite<Consume, Consume.Builder> {
            private static readonly Consume defaultInstance = new Consume().MakeReadOnly();
            private static readonly string[] _consumeFieldNames = new string[] { "item_count", "item_id" };
            /// <summary>
            /// This tags array is not in field-number order, because it follows the sorted names:
            /// item_count gives 16 (field 2, varint) and item_id gives 10 (field 1, string).
            /// </summary>
            private static readonly uint[] _consumeFieldTags = new uint[] { 16, 10 };
            
            private int memoizedSerializedSize = -1;
            
            private Consume() { }
            
            public static Consume DefaultInstance {
                get { return defaultInstance; }
            }
            
            public override Consume DefaultInstanceForType {
                get { return DefaultInstance; }
            }
            
            protected override Consume ThisMessage {
                get { return this; }
            }
            
            public const int ItemIdFieldNumber = 1;
            private bool hasItemId;
            private string itemId_ = "";
            public bool HasItemId {
                get { return hasItemId; }
            }
            public string ItemId {
                get { return itemId_; }
            }
            
            public const int ItemCountFieldNumber = 2;
            private bool hasItemCount;
            private int itemCount_;
            public bool HasItemCount {
                get { return hasItemCount; }
            }
            public int ItemCount {
                get { return itemCount_; }
            }
            
            /// <summary>
            /// Both fields are required; a consume with an item id but no count fails, and so does
            /// the request carrying it.
            /// </summary>
            public override bool IsInitialized {
                get {
                    if (!hasItemId) return false;
                    if (!hasItemCount) return false;
                    return true;
                }
            }
            
            /// <summary>
            /// Writes item id before item count, by field number, so index 1 of the name array is
            /// used first.
            /// </summary>
            public override void WriteTo(pb::ICodedOutputStream output) {
                int size = SerializedSize;
                string[] field_names = _consumeFieldNames;
                if (hasItemId) {
                    output.WriteString(1, field_names[1], ItemId);
                }
                if (hasItemCount) {
                    output.WriteInt32(2, field_names[0], ItemCount);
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
            /// For example, item "p" with count 3 gives (1 + 1 + 1) + (1 + 1) = 5 bytes; a count of
            /// -1 would take 1 + 10 bytes instead of 2.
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
                memoizedSerializedSize = size;
                return size;
            }
            
            public override int GetHashCode() {
                int hash = GetType().GetHashCode();
                if (hasItemId) hash ^= itemId_.GetHashCode();
                if (hasItemCount) hash ^= itemCount_.GetHashCode();
                return hash;
            }
            
            /// <summary>
            /// Compares presence and values of both fields; the count uses int equality.
            /// </summary>
            public override bool Equals(object obj) {
                Consume other = obj as Consume;
                if (other == null) return false;
                if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
                if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
                return true;
            }
            
            public override void PrintTo(global::System.IO.TextWriter writer) {
                PrintField("item_id", hasItemId, itemId_, writer);
                PrintField("item_count", hasItemCount, itemCount_, writer);
            }
            public static Consume ParseFrom(pb::ByteString data) {
                return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
            }
            public static Consume ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
            }
            public static Consume ParseFrom(byte[] data) {
                return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
            }
            public static Consume ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
            }
            public static Consume ParseFrom(global::System.IO.Stream input) {
                return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
            }
            public static Consume ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
            }
            public static Consume ParseDelimitedFrom(global::System.IO.Stream input) {
                return ((Builder) CreateBuilder()).MergeDelimitedFrom(input).BuildParsed();
            }
            public static Consume ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
            }
            public static Consume ParseFrom(pb::ICodedInputStream input) {
                return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
            }
            public static Consume ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
                return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
            }
            private Consume MakeReadOnly() {
                return this;
            }
            
            public static Builder CreateBuilder() { return new Builder(); }
            public override Builder ToBuilder() { return CreateBuilder(this); }
            public override Builder CreateBuilderForType() { return new Builder(); }
            public static Builder CreateBuilder(Consume prototype) {
                return new Builder(prototype);
            }
            
            /// <summary>
            /// Same copy-on-write builder; MergeConsume on the outer builder seeds one of these
            /// with the existing record.
            /// </summary>
            public sealed class Builder : pb::GeneratedBuilderLite<Consume, Builder> {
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
                
                public override Builder Clear() {
                    result = DefaultInstance;
                    resultIsReadOnly = true;
                    return this;
                }
                
                public override Builder Clone() {
                    if (resultIsReadOnly) {
                        return new Builder(result);
                    } else {
                        return new Builder().MergeFrom(result);
                    }
                }
                
                public override Consume DefaultInstanceForType {
                    get { return global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance; }
                }
                
                public override Consume BuildPartial() {
                    if (resultIsReadOnly) {
                        return result;
                    }
                    resultIsReadOnly = true;
                    return result.MakeReadOnly();
                }
                
                protected override Consume MessageBeingBuilt {
                    get { return PrepareBuilder(); }
                }
                
                /// <summary>
                /// Same copy step: clear the flag, then merge the old contents into the new
                /// instance.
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
                
                public override bool IsInitialized {
                    get { return result.IsInitialized; }
                }
                
                protected override Builder ThisBuilder {
                    get { return this; }
                }
                
                public override Builder MergeFrom(pb::IMessageLite other) {
                    if (other is Consume) {
                        return MergeFrom((Consume) other);
                    } else {
                        base.MergeFrom(other);
                        return this;
                    }
                }
                
                /// <summary>
                /// A merged count replaces the existing one; the two counts are not added.
                /// </summary>
                public override Builder MergeFrom(Consume other) {
                    if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance) return this;
                    PrepareBuilder();
                    if (other.HasItemId) {
                        ItemId = other.ItemId;
                    }
                    if (other.HasItemCount) {
                        ItemCount = other.ItemCount;
                    }
                    return this;
                }
                
                public override Builder MergeFrom(pb::ICodedInputStream input) {
                    return MergeFrom(input, pb::ExtensionRegistry.Empty);
                }
                
                /// <summary>
                /// Tags 10 and 16 are the only consume fields; the count is read as a signed
                /// varint.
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
                                if (pb::WireFormat.IsEndGroupTag(tag)) {
                                    return this;
                                }
                                ParseUnknownField(input, extensionRegistry, tag, field_name);
                                break;
                            }
                            case 10: {
                                result.hasItemId = input.ReadString(ref result.itemId_);
                                break;
                            }
                            case 16: {
                                result.hasItemCount = input.ReadInt32(ref result.itemCount_);
                                break;
                            }
                        }
                    }
                    
                    return this;
                }
                
                
                public bool HasItemId {
                    get { return result.hasItemId; }
                }
                public string ItemId {
                    get { return result.ItemId; }
                    set { SetItemId(value); }
                }
                public Builder SetItemId(string value) {
                    pb::ThrowHelper.ThrowIfNull(value, "value");
                    PrepareBuilder();
                    result.hasItemId = true;
                    result.itemId_ = value;
                    return this;
                }
                public Builder ClearItemId() {
                    PrepareBuilder();
                    result.hasItemId = false;
                    result.itemId_ = "";
                    return this;
                }
                
                public bool HasItemCount {
                    get { return result.hasItemCount; }
                }
                public int ItemCount {
                    get { return result.ItemCount; }
                    set { SetItemCount(value); }
                }
                /// <summary>
                /// Accepts any int, zero and negative values included; no range is enforced.
                /// </summary>
                public Builder SetItemCount(int value) {
                    PrepareBuilder();
                    result.hasItemCount = true;
                    result.itemCount_ = value;
                    return this;
                }
                public Builder ClearItemCount() {
                    PrepareBuilder();
                    result.hasItemCount = false;
                    result.itemCount_ = 0;
                    return this;
                }
            }
            /// <summary>
            /// Same initialisation trigger as in the outer type.
            /// </summary>
            static Consume() {
                object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
            }
        }
        
        }
    }
}
