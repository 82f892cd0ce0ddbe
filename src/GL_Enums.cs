/// <summary>
/// Enumerations shared by the boxes, rewards, tasks, scene objects and steering input.
/// </summary>
public enum EBoxState { None, NotOpen, Opening, CanOpen }

public enum EItemQuality { Wooden, Silver, Gold }

public enum ERewardSource { GameSettlement }

/// <summary>
/// Box tables store these as numbers: 0 trailer, 1 decorate, 2 hero.
/// </summary>
public enum ERewardType { SkinTrailer, SkinDecorate, Hero }

public enum ETaskType { OpenBox }

public enum EPropsType { Gem }

public enum EBarrierType { Reef, Buoy }

public enum EDirection { None, Left, Right }

public enum CONTROLMODE { Touch, Slide }
