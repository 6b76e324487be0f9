/*
 * Defines two immutable shop messages nested in ShooterResponse.Types: ShopItem, one shop entry
 * with seven fields (id, title, icon, item count, price type, price count, consumable flag), and
 * ShopItems, an ordered list of ShopItem. Each is read by static ParseFrom methods, which run a
 * new Builder's MergeFrom over the input and then BuildParsed, and is written by WriteTo, which
 * emits only present fields. A Builder shares its result with the default or last built instance
 * until the first change, when PrepareBuilder copies it; building marks it read-only again.
 * ShopItems hands each list element to ShopItem's own reading, sizing and writing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    
    #region Nested types
    public static partial class Types {
      
      public sealed partial class ShopItem : pb::GeneratedMessageLite<ShopItem, ShopItem.Builder> {
        
        /// <summary>
        /// Nothing needs freezing because every field is a string, int or bool stored directly, so
        /// returning this is enough for BuildPartial to hand the instance out as finished.
        /// </summary>
        private ShopItem MakeReadOnly() {
          return this;
        }
        
        /// <summary>
        /// Every ParseFrom overload follows one path: a fresh empty builder, MergeFrom over the
        /// input (resolving extensions through the registry when one is given), then BuildParsed to
        /// produce the message.
        /// </summary>
        public static ShopItem ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShopItem ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// The delimited forms first read a length prefix and then parse only that many bytes, so
        /// several messages can be read one after another from the same stream.
        /// </summary>
        public static ShopItem ParseDelimitedFrom(global::System.IO.Stream input) {
          return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
        }
        public static ShopItem ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        public static ShopItem ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShopItem ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShopItem ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShopItem ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShopItem ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShopItem ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Shared empty instance; new builders start from it, and MergeFrom treats a reference to
        /// it as nothing to merge.
        /// </summary>
        public static ShopItem DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override ShopItem DefaultInstanceForType {
          get { return defaultInstance; }
        }
        
        protected override ShopItem ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Each value getter returns the stored field whatever its has-flag says, so callers must
        /// check the matching HasX property to tell an absent field from one set to "", 0 or false.
        /// </summary>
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
        
        public bool HasPriceType {
          get { return hasPriceType; }
        }
        public string PriceType {
          get { return priceType_; }
        }
        
        public bool HasPriceCount {
          get { return hasPriceCount; }
        }
        public int PriceCount {
          get { return priceCount_; }
        }
        
        public bool HasIsConsumables {
          get { return hasIsConsumables; }
        }
        public bool IsConsumables {
          get { return isConsumables_; }
        }
        
        /// <summary>
        /// All seven fields must be present. A message parsed from bytes that carry only item_id
        /// and item_title reports false here, and any ShopItems holding it reports false too.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasItemId) return false;
            if (!hasItemTitle) return false;
            if (!hasItemIcon) return false;
            if (!hasItemCount) return false;
            if (!hasPriceType) return false;
            if (!hasPriceCount) return false;
            if (!hasIsConsumables) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Fields are written in field-number order, 1 through 7, each only when its has-flag is
        /// set. The name argument is taken from _shopItemFieldNames by position, and that array is
        /// sorted ordinally for the parser's binary search, so the indices do not follow field
        /// numbers: field 1 uses index 3 and field 7 uses index 0.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _shopItemFieldNames;
          if (hasItemId) {
            output.WriteString(1, field_names[3], ItemId);
          }
          if (hasItemTitle) {
            output.WriteString(2, field_names[4], ItemTitle);
          }
          if (hasItemIcon) {
            output.WriteString(3, field_names[2], ItemIcon);
          }
          if (hasItemCount) {
            output.WriteInt32(4, field_names[1], ItemCount);
          }
          if (hasPriceType) {
            output.WriteString(5, field_names[6], PriceType);
          }
          if (hasPriceCount) {
            output.WriteInt32(6, field_names[5], PriceCount);
          }
          if (hasIsConsumables) {
            output.WriteBool(7, field_names[0], IsConsumables);
          }
        }
        
        /// <summary>
        /// -1 marks a size that has not been computed yet; a built message does not change, so the
        /// first computed size can be kept and returned by later calls.
        /// </summary>
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        public override Builder ToBuilder() { return CreateBuilder(this); }
        
        /// <summary>
        /// Labels are the snake_case field names, each passed with its has-flag so the printer
        /// knows which fields were present.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("item_id", hasItemId, itemId_, writer);
          PrintField("item_title", hasItemTitle, itemTitle_, writer);
          PrintField("item_icon", hasItemIcon, itemIcon_, writer);
          PrintField("item_count", hasItemCount, itemCount_, writer);
          PrintField("price_type", hasPriceType, priceType_, writer);
          PrintField("price_count", hasPriceCount, priceCount_, writer);
          PrintField("is_consumables", hasIsConsumables, isConsumables_, writer);
        }
        /// <summary>
        /// A field is compared only when both sides agree on its presence, and an unset field's
        /// stored value is never looked at, so two messages that both lack item_count are equal
        /// whatever their itemCount_ holds.
        /// </summary>
        public override bool Equals(object obj) {
          ShopItem other = obj as ShopItem;
          if (other == null) return false;
          if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
          if (hasItemTitle != other.hasItemTitle || (hasItemTitle && !itemTitle_.Equals(other.itemTitle_))) return false;
          if (hasItemIcon != other.hasItemIcon || (hasItemIcon && !itemIcon_.Equals(other.itemIcon_))) return false;
          if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
          if (hasPriceType != other.hasPriceType || (hasPriceType && !priceType_.Equals(other.priceType_))) return false;
          if (hasPriceCount != other.hasPriceCount || (hasPriceCount && !priceCount_.Equals(other.priceCount_))) return false;
          if (hasIsConsumables != other.hasIsConsumables || (hasIsConsumables && !isConsumables_.Equals(other.isConsumables_))) return false;
          return true;
        }
        
        /// <summary>
        /// Starts from the type's hash and XORs in only the set fields, the same fields Equals
        /// looks at, so equal messages always get the same hash.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasItemId) hash ^= itemId_.GetHashCode();
          if (hasItemTitle) hash ^= itemTitle_.GetHashCode();
          if (hasItemIcon) hash ^= itemIcon_.GetHashCode();
          if (hasItemCount) hash ^= itemCount_.GetHashCode();
          if (hasPriceType) hash ^= priceType_.GetHashCode();
          if (hasPriceCount) hash ^= priceCount_.GetHashCode();
          if (hasIsConsumables) hash ^= isConsumables_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Copy-on-write: while resultIsReadOnly is true, result may be the default instance or a
        /// message already handed out, so it must not be written; every mutating method calls
        /// PrepareBuilder first.
        /// </summary>
        public sealed class Builder : pb::GeneratedBuilderLite<ShopItem, Builder> {
          private bool resultIsReadOnly;
          private ShopItem result;
          
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(ShopItem cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          /// <summary>
          /// Swaps a shared result for a fresh ShopItem and copies the old values into it. The flag
          /// is cleared before MergeFrom because MergeFrom calls PrepareBuilder itself; with the
          /// flag still set, that inner call would start another copy and recurse without end.
          /// </summary>
          private ShopItem PrepareBuilder() {
            if (resultIsReadOnly) {
              ShopItem original = result;
              result = new ShopItem();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          /// <summary>
          /// Base-class code that reaches the message through this property gets the builder's
          /// private copy, never the shared instance.
          /// </summary>
          protected override ShopItem MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Points back at the shared default instead of clearing fields in place, so a message
          /// built earlier from this builder keeps its values.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A read-only result can be shared by both builders because neither writes it without
          /// copying first; a writable one is copied into the clone so the two builders never edit
          /// the same object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override ShopItem DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem.DefaultInstance; }
          }
          
          /// <summary>
          /// Returns result and marks it read-only, so the next change through this builder copies
          /// first and the returned message stays as it is. A second call with no changes in
          /// between returns the same instance. IsInitialized is not checked here, so the message
          /// may lack fields.
          /// </summary>
          public override ShopItem BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          protected override Builder ThisBuilder {
            get { return this;  }
          }
          
          /// <summary>
          /// Messages of any other type are left to the base class's handling.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShopItem) {
              return MergeFrom((ShopItem) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Only fields set on other are copied, and they overwrite what the builder holds; unset
          /// ones leave the builder's values alone. Example: the builder holds ItemId "a" and
          /// ItemCount 1, other has only ItemCount 3 set, and the result is ItemId "a" with
          /// ItemCount 3. Merging the default instance returns at once without copying.
          /// </summary>
          public override Builder MergeFrom(ShopItem other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem.DefaultInstance) return this;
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
            if (other.HasPriceType) {
              PriceType = other.PriceType;
            }
            if (other.HasPriceCount) {
              PriceCount = other.PriceCount;
            }
            if (other.HasIsConsumables) {
              IsConsumables = other.IsConsumables;
            }
            return this;
          }
          
          /// <summary>
          /// Reading without extensions uses the empty registry.
          /// </summary>
          public override ShopItem.Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// Reads tags until the stream reports none left. Fields may arrive in any order, and a
          /// field that appears twice keeps the later value.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // ReadTag can report tag 0 together with a field name when the input names its
              // fields instead of numbering them. The name is looked up in _shopItemFieldNames,
              // which must stay ordinally sorted for BinarySearch, and mapped to the wire tag at
              // the same index in _shopItemFieldTags; an unknown name is skipped.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_shopItemFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shopItemFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              // A tag still 0 after the lookup carries no name and is rejected. An end-group tag
              // ends this message when it is read as a nested group. Any other unknown tag is
              // skipped, so input carrying extra fields still parses.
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
                // Case labels are wire tags, the field number shifted left by 3 plus the wire
                // type: item_id is 1<<3|2 = 10 (length-delimited), item_count is 4<<3|0 = 32
                // (varint), is_consumables is 7<<3|0 = 56. Each read stores straight into result
                // and sets the has-flag from what the read returns.
                case 10: {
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
                case 42: {
                  result.hasPriceType = input.ReadString(ref result.priceType_);
                  break;
                }
                case 48: {
                  result.hasPriceCount = input.ReadInt32(ref result.priceCount_);
                  break;
                }
                case 56: {
                  result.hasIsConsumables = input.ReadBool(ref result.isConsumables_);
                  break;
                }
              }
            }
            
            return this;
          }
          
          
          /// <summary>
          /// Builder getters read result directly without PrepareBuilder, since reading needs no
          /// private copy.
          /// </summary>
          public bool HasItemId {
            get { return result.hasItemId; }
          }
          public string ItemId {
            get { return result.ItemId; }
            set { SetItemId(value); }
          }
          /// <summary>
          /// Null is rejected before any copy is made; presence lives in the flag, so "" set here
          /// counts as present, unlike a cleared field.
          /// </summary>
          public Builder SetItemId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemId = true;
            result.itemId_ = value;
            return this;
          }
          /// <summary>
          /// Clearing drops the flag and restores the empty value, so WriteTo omits the field and
          /// IsInitialized becomes false until it is set again.
          /// </summary>
          public Builder ClearItemId() {
            PrepareBuilder();
            result.hasItemId = false;
            result.itemId_ = "";
            return this;
          }
          
          public bool HasItemTitle {
            get { return result.hasItemTitle; }
          }
          public string ItemTitle {
            get { return result.ItemTitle; }
            set { SetItemTitle(value); }
          }
          public Builder SetItemTitle(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemTitle = true;
            result.itemTitle_ = value;
            return this;
          }
          public Builder ClearItemTitle() {
            PrepareBuilder();
            result.hasItemTitle = false;
            result.itemTitle_ = "";
            return this;
          }
          
          public bool HasItemIcon {
            get { return result.hasItemIcon; }
          }
          public string ItemIcon {
            get { return result.ItemIcon; }
            set { SetItemIcon(value); }
          }
          public Builder SetItemIcon(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemIcon = true;
            result.itemIcon_ = value;
            return this;
          }
          public Builder ClearItemIcon() {
            PrepareBuilder();
            result.hasItemIcon = false;
            result.itemIcon_ = "";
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
          /// No null check is needed for an int; any Int32, negatives included, is stored as given.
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
          
          public bool HasPriceType {
            get { return result.hasPriceType; }
          }
          public string PriceType {
            get { return result.PriceType; }
            set { SetPriceType(value); }
          }
          /// <summary>
          /// Same null rule as the other string setters: the message is unchanged if the check
          /// throws.
          /// </summary>
          public Builder SetPriceType(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasPriceType = true;
            result.priceType_ = value;
            return this;
          }
          public Builder ClearPriceType() {
            PrepareBuilder();
            result.hasPriceType = false;
            result.priceType_ = "";
            return this;
          }
          
          public bool HasPriceCount {
            get { return result.hasPriceCount; }
          }
          public int PriceCount {
            get { return result.PriceCount; }
            set { SetPriceCount(value); }
          }
          /// <summary>
          /// Stored as given; a negative price count is kept exactly as passed.
          /// </summary>
          public Builder SetPriceCount(int value) {
            PrepareBuilder();
            result.hasPriceCount = true;
            result.priceCount_ = value;
            return this;
          }
          public Builder ClearPriceCount() {
            PrepareBuilder();
            result.hasPriceCount = false;
            result.priceCount_ = 0;
            return this;
          }
          
          public bool HasIsConsumables {
            get { return result.hasIsConsumables; }
          }
          public bool IsConsumables {
            get { return result.IsConsumables; }
            set { SetIsConsumables(value); }
          }
          /// <summary>
          /// Setting false still marks the field present, which is different from
          /// ClearIsConsumables.
          /// </summary>
          public Builder SetIsConsumables(bool value) {
            PrepareBuilder();
            result.hasIsConsumables = true;
            result.isConsumables_ = value;
            return this;
          }
          public Builder ClearIsConsumables() {
            PrepareBuilder();
            result.hasIsConsumables = false;
            result.isConsumables_ = false;
            return this;
          }
        }
      }
      
      public sealed partial class ShopItems : pb::GeneratedMessageLite<ShopItems, ShopItems.Builder> {
        /// <summary>
        /// Names pair with tags by index: "shopItem" maps to 10, which is field 1 with wire type 2.
        /// Any added entry must keep the names ordinally sorted for BinarySearch and stay aligned
        /// with the tag array.
        /// </summary>
        private static readonly string[] _shopItemsFieldNames = new string[] { "shopItem" };
        private static readonly uint[] _shopItemsFieldTags = new uint[] { 10 };
        /// <summary>
        /// Built once and already frozen, so builders and MergeFrom can compare against it by
        /// reference.
        /// </summary>
        private static readonly ShopItems defaultInstance = new ShopItems().MakeReadOnly();
        
        /// <summary>
        /// Holds -1 until CalcSerializedSize stores the computed size.
        /// </summary>
        private int memoizedSerializedSize = -1;
        public const int ShopItemFieldNumber = 1;
        /// <summary>
        /// One list per message; MakeReadOnly freezes it when the message is built.
        /// </summary>
        private pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem> shopItem_ = new pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem>();
        
        /// <summary>
        /// Freezes the item list so the built message's contents do not change; further edits go
        /// through a builder's own copy.
        /// </summary>
        private ShopItems MakeReadOnly() {
          shopItem_.MakeReadOnly();
          return this;
        }
        
        /// <summary>
        /// Same parse path as ShopItem: an empty builder, a merge over the input, then BuildParsed.
        /// </summary>
        public static ShopItems ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShopItems ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        public static ShopItems ParseDelimitedFrom(global::System.IO.Stream input) {
          return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
        }
        public static ShopItems ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        public static ShopItems ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShopItems ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShopItems ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShopItems ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShopItems ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShopItems ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Private, so instances come only from builders, parsing or the default instance.
        /// </summary>
        private ShopItems() { }
        public static ShopItems DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override ShopItems DefaultInstanceForType {
          get { return defaultInstance; }
        }
        
        protected override ShopItems ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Returns the message's own list, not a copy.
        /// </summary>
        public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem> ShopItemList {
          get { return shopItem_; }
        }
        public int ShopItemCount {
          get { return shopItem_.Count; }
        }
        /// <summary>
        /// The index must lie between 0 and ShopItemCount - 1.
        /// </summary>
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem GetShopItem(int index) {
          return shopItem_[index];
        }
        
        /// <summary>
        /// An empty list counts as initialized; a single item missing any of its seven fields makes
        /// the whole list uninitialized.
        /// </summary>
        public override bool IsInitialized {
          get {
            foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem element in ShopItemList) {
              if (!element.IsInitialized) return false;
            }
            return true;
          }
        }
        
        /// <summary>
        /// Nothing is written for an empty list; otherwise each item goes out as its own
        /// length-delimited field-1 entry, in list order.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _shopItemsFieldNames;
          if (shopItem_.Count > 0) {
            output.WriteMessageArray(1, field_names[0], shopItem_);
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
        /// Each item costs its tag, a length prefix and its own bytes. Example: items of 20 and 200
        /// bytes give (1+1+20) + (1+2+200) = 225, because tag 10 fits in one byte and a length of
        /// 200 needs a two-byte varint. An empty list gives 0, and the memo check makes repeat
        /// calls cheap.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem element in ShopItemList) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, element);
          }
          memoizedSerializedSize = size;
          return size;
        }
        public static Builder CreateBuilder() { return new Builder(); }
        /// <summary>
        /// ToBuilder and CreateBuilder(prototype) start a builder that shares the given message
        /// until its first change.
        /// </summary>
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(ShopItems prototype) {
          return new Builder(prototype);
        }
        
        /// <summary>
        /// The label matches the name the parser looks up in _shopItemFieldNames.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("shopItem", shopItem_, writer);
        }
        /// <summary>
        /// Order matters: the same items in a different order are not equal.
        /// </summary>
        public override bool Equals(object obj) {
          ShopItems other = obj as ShopItems;
          if (other == null) return false;
          if(shopItem_.Count != other.shopItem_.Count) return false;
          for (int i = 0; i < shopItem_.Count; i++) {
            if (!shopItem_[i].Equals(other.shopItem_[i])) return false;
          }
          return true;
        }
        
        /// <summary>
        /// XOR does not depend on order, so reordered lists hash the same even though Equals tells
        /// them apart; equal lists always hash the same.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          foreach(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem i in shopItem_) hash ^= i.GetHashCode();
          return hash;
        }
        
        public sealed partial class Builder : pb::GeneratedBuilderLite<ShopItems, Builder> {
          /// <summary>
          /// Same copy-on-write pair as ShopItem.Builder: result must not be written while
          /// resultIsReadOnly is true.
          /// </summary>
          private bool resultIsReadOnly;
          private ShopItems result;
          
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(ShopItems cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          /// <summary>
          /// The flag is cleared before MergeFrom to stop MergeFrom's own PrepareBuilder call from
          /// copying again. The old items are appended into the fresh message's list, which is not
          /// frozen, so the builder can edit it.
          /// </summary>
          private ShopItems PrepareBuilder() {
            if (resultIsReadOnly) {
              ShopItems original = result;
              result = new ShopItems();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          protected override ShopItems MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Returns to the shared default, so messages built earlier keep their lists.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A read-only result can be shared; a writable one is merged into a fresh builder so the
          /// two lists stay separate.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override ShopItems DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.DefaultInstance; }
          }
          
          /// <summary>
          /// Freezes the list through MakeReadOnly before handing the message out, so later builder
          /// calls work on a copy. IsInitialized is not checked here.
          /// </summary>
          public override ShopItems BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          
          /// <summary>
          /// Other message types are left to the base class's handling.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShopItems) {
              return MergeFrom((ShopItems) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Appends other's items after those already held instead of replacing them: 2 held plus
          /// 3 merged gives 5, duplicates included. Merging the default instance returns without
          /// copying.
          /// </summary>
          public override Builder MergeFrom(ShopItems other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.DefaultInstance) return this;
            PrepareBuilder();
            if (other.shopItem_.Count != 0) {
              result.shopItem_.Add(other.shopItem_);
            }
            return this;
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// Same read loop as ShopItem's, with a single known field.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // A named field is mapped to its tag through the sorted name array; an unknown name
              // is skipped.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_shopItemsFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shopItemsFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              // Tag 0 with no name is rejected, an end-group tag ends a nested read, and other
              // unknown tags are skipped.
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
                // Reads one ShopItem per field-1 entry, using DefaultInstance as the prototype,
                // and appends it, so items keep stream order and repeated entries add up instead
                // of overwriting.
                case 10: {
                  input.ReadMessageArray(tag, field_name, result.shopItem_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem.DefaultInstance, extensionRegistry);
                  break;
                }
              }
            }
            
            return this;
          }
          
          /// <summary>
          /// Returns the builder's own editable list after PrepareBuilder; edits to it go into the
          /// next built message. Fetch it again after building, since building hands this list to
          /// the message.
          /// </summary>
          public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem> ShopItemList {
            get { return PrepareBuilder().shopItem_; }
          }
          /// <summary>
          /// Reads the count without copying.
          /// </summary>
          public int ShopItemCount {
            get { return result.ShopItemCount; }
          }
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem GetShopItem(int index) {
            return result.GetShopItem(index);
          }
          /// <summary>
          /// Replaces the item at an existing index; the index must be within the current count.
          /// </summary>
          public Builder SetShopItem(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.shopItem_[index] = value;
            return this;
          }
          /// <summary>
          /// Builds the given builder now and stores that message, so later changes to the builder
          /// do not affect the stored item.
          /// </summary>
          public Builder SetShopItem(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.shopItem_[index] = builderForValue.Build();
            return this;
          }
          /// <summary>
          /// Empties only the builder's list; a message built earlier keeps its items because
          /// PrepareBuilder copies first.
          /// </summary>
          public Builder ClearShopItem() {
            PrepareBuilder();
            result.shopItem_.Clear();
            return this;
          }
          
          /// <summary>
          /// Appends the values in enumeration order after the existing items.
          /// </summary>
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.Builder AddRangeShopItem(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem> values) {
            PrepareBuilder();
            result.shopItem_.Add(values);
            return this;
          }
          /// <summary>
          /// Null is rejected before PrepareBuilder, so a failed call leaves the builder untouched.
          /// </summary>
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.Builder AddShopItem(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.shopItem_.Add(value);
            return this;
          }
        }
        /// <summary>
        /// Reading the Descriptor property runs the static initialization of Proto.ShooterResponse
        /// before ShopItems is used; the comparison's result is thrown away.
        /// </summary>
        static ShopItems() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
      }
      
    }
    #endregion
    
  }
  
}
#pragma warning restore 1591, 0612, 3021
#endregion
