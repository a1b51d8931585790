//GameManagerFor1Pで使う列挙子

//キャラクター（GameManagerのカメラ位置の番号と同じ）
public enum CharaName { Cule, ALLOY, Redverk, Magician, Dragoness }

//CIntDataのセーブデータの並び
public enum DataOrders { For1PAnsweredNum = 0 }

//Audioerの効果音の番号
public enum SEs { InGameDecision = 0, OutGameDecision = 2, Cancel = 3, GameSet = 4 }

//ParticleSaverのパーティクルの番号
public enum ParticleName { MagicCircle = 0 }
