/*
 * Defines the local profile record as a protobuf message with five string fields and three int32
 * fields: coins, ad credits and the battle places count. It follows proto3 rules: strings default
 * to empty, ints default to zero, and default values are neither written nor merged. WriteTo and
 * CalculateSize must agree field for field, and MergeFrom(CodedInputStream) reads the same tags
 * back. Parser builds a fresh instance for each parse, and Clone copies through the copy
 * constructor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace LocalProto {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed partial class ProfileLocalPB : pb::IMessage<ProfileLocalPB> {
    /// <summary>
    /// The parser creates each message with the parameterless constructor and then fills it from
    /// the input.
    /// </summary>
    private static readonly pb::MessageParser<ProfileLocalPB> _parser = new pb::MessageParser<ProfileLocalPB>(() => new ProfileLocalPB());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProfileLocalPB() {
      OnConstruction();
    }

    /// <summary>
    /// Partial hook run by every constructor; calling it has no effect unless another part of this
    /// class gives it a body.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProfileLocalPB(ProfileLocalPB other) : this() {
      id_ = other.id_;
      alreadyOwnedMonster_ = other.alreadyOwnedMonster_;
      battleMonster_ = other.battleMonster_;
      gameLevel_ = other.gameLevel_;
      endlessScore_ = other.endlessScore_;
      battlePlacesCount_ = other.battlePlacesCount_;
      coins_ = other.coins_;
      ads_ = other.ads_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProfileLocalPB> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes entry 0 of LocalReflection's message types; reordering messages there would point
      // this at another type.
      get { return global::LocalProto.LocalReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProfileLocalPB Clone() {
      return new ProfileLocalPB(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        // Like every string setter here, this throws ArgumentNullException on null; assign an
        // empty string to clear the field.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AlreadyOwnedMonster" field.</summary>
    public const int AlreadyOwnedMonsterFieldNumber = 2;
    private string alreadyOwnedMonster_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AlreadyOwnedMonster {
      get { return alreadyOwnedMonster_; }
      set {
        alreadyOwnedMonster_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BattleMonster" field.</summary>
    public const int BattleMonsterFieldNumber = 3;
    private string battleMonster_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BattleMonster {
      get { return battleMonster_; }
      set {
        battleMonster_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "GameLevel" field.</summary>
    public const int GameLevelFieldNumber = 4;
    private string gameLevel_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GameLevel {
      get { return gameLevel_; }
      set {
        gameLevel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "EndlessScore" field.</summary>
    public const int EndlessScoreFieldNumber = 5;
    private string endlessScore_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EndlessScore {
      get { return endlessScore_; }
      set {
        endlessScore_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BattlePlacesCount" field.</summary>
    public const int BattlePlacesCountFieldNumber = 6;
    /// <summary>
    /// An int32 field defaults to 0, and a stored 0 cannot be told apart from an unset value once
    /// written.
    /// </summary>
    private int battlePlacesCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BattlePlacesCount {
      get { return battlePlacesCount_; }
      set {
        battlePlacesCount_ = value;
      }
    }

    /// <summary>Field number for the "Coins" field.</summary>
    public const int CoinsFieldNumber = 7;
    private int coins_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Coins {
      get { return coins_; }
      set {
        coins_ = value;
      }
    }

    /// <summary>Field number for the "Ads" field.</summary>
    public const int AdsFieldNumber = 8;
    private int ads_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Ads {
      get { return ads_; }
      set {
        ads_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that is not a ProfileLocalPB, including null, becomes null through the cast and
      // compares unequal.
      return Equals(other as ProfileLocalPB);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProfileLocalPB other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (AlreadyOwnedMonster != other.AlreadyOwnedMonster) return false;
      if (BattleMonster != other.BattleMonster) return false;
      if (GameLevel != other.GameLevel) return false;
      if (EndlessScore != other.EndlessScore) return false;
      if (BattlePlacesCount != other.BattlePlacesCount) return false;
      if (Coins != other.Coins) return false;
      if (Ads != other.Ads) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs each non-default field's hash into a seed of 1, so an all-default message hashes to 1
      // and messages equal under Equals hash the same.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (AlreadyOwnedMonster.Length != 0) hash ^= AlreadyOwnedMonster.GetHashCode();
      if (BattleMonster.Length != 0) hash ^= BattleMonster.GetHashCode();
      if (GameLevel.Length != 0) hash ^= GameLevel.GetHashCode();
      if (EndlessScore.Length != 0) hash ^= EndlessScore.GetHashCode();
      if (BattlePlacesCount != 0) hash ^= BattlePlacesCount.GetHashCode();
      if (Coins != 0) hash ^= Coins.GetHashCode();
      if (Ads != 0) hash ^= Ads.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (AlreadyOwnedMonster.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(AlreadyOwnedMonster);
      }
      if (BattleMonster.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BattleMonster);
      }
      if (GameLevel.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(GameLevel);
      }
      if (EndlessScore.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(EndlessScore);
      }
      if (BattlePlacesCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(BattlePlacesCount);
      }
      if (Coins != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Coins);
      }
      if (Ads != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Ads);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Counts one tag byte per field, which is enough because field numbers below 16 fit in one
      // byte, plus the value size. ComputeStringSize includes the length prefix, so a 3-byte Id
      // adds 1 + 1 + 3 = 5. A negative int32 takes 10 bytes, so Coins = -1 adds 11.
      int size = 0;
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (AlreadyOwnedMonster.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlreadyOwnedMonster);
      }
      if (BattleMonster.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BattleMonster);
      }
      if (GameLevel.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GameLevel);
      }
      if (EndlessScore.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EndlessScore);
      }
      if (BattlePlacesCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattlePlacesCount);
      }
      if (Coins != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coins);
      }
      if (Ads != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ads);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProfileLocalPB other) {
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.AlreadyOwnedMonster.Length != 0) {
        AlreadyOwnedMonster = other.AlreadyOwnedMonster;
      }
      if (other.BattleMonster.Length != 0) {
        BattleMonster = other.BattleMonster;
      }
      if (other.GameLevel.Length != 0) {
        GameLevel = other.GameLevel;
      }
      if (other.EndlessScore.Length != 0) {
        EndlessScore = other.EndlessScore;
      }
      if (other.BattlePlacesCount != 0) {
        BattlePlacesCount = other.BattlePlacesCount;
      }
      if (other.Coins != 0) {
        Coins = other.Coins;
      }
      if (other.Ads != 0) {
        Ads = other.Ads;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Unknown tags are skipped
      // rather than rejected, and a field that appears twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Id = input.ReadString();
            break;
          }
          case 18: {
            AlreadyOwnedMonster = input.ReadString();
            break;
          }
          case 26: {
            BattleMonster = input.ReadString();
            break;
          }
          case 34: {
            GameLevel = input.ReadString();
            break;
          }
          case 42: {
            EndlessScore = input.ReadString();
            break;
          }
          case 48: {
            BattlePlacesCount = input.ReadInt32();
            break;
          }
          case 56: {
            Coins = input.ReadInt32();
            break;
          }
          case 64: {
            Ads = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
