using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ObtaTix.Engine.Localization;


#if FNA_PLATFORM
using SDL2;
#endif




using Android.App;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {

public void DrawKnowldegePurchase()
{

Single MenuAdditive = 50f;


if (KnowldgePurchaseAlpha < 1f)
{
pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(400f, 197 + MenuAdditive)), new Rectangle?(WhitePixel2x2Rectangle), new Color(70, 70, 70) * 0.4f, 0f, Vector2.One, Reposition(new Vector2(300, 100)), SpriteEffects.None, 0f);



if (DifficultyWarningOverride == true)
{
Int32 CurrentDifficulty = GetDifficulty();
String DifficultyText;
if (FlagSettings.Platform_UsingLocalizedText == true)
{
//Hard
DifficultyText = Localization.GetText("HARD", (int)StringID.Difficulty_Hard);
}
else
{
DifficultyText = Localize(StringID.Fg13);
}
Color DifficultyColor = zygotes[0].NewColourObj.GetColour();
if (CurrentDifficulty == 1)
{
DifficultyColor.G = (byte)(255-((255-DifficultyColor.B)/2));
}
else if (CurrentDifficulty == 2)
{
DifficultyColor.G = DifficultyColor.B;
//Unyielding
if (FlagSettings.Platform_UsingLocalizedText == true)
{
DifficultyText = Localization.GetText("UNYIELDING", (int)StringID.Difficulty_Unyielding);
}
else
{
DifficultyText = Localize(StringID.Fg14);
}
}
if (FlagSettings.Platform_UsingLocalizedText == true)
{
List<String> TotalNewText = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("Obbenex has several worlds.~Each one ranging in difficulty.", (int)StringID.Difficulty_Desc_1));
List<String> TotalNewText2 = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("still easier levels in other worlds~that you have not yet completed.~Would you like to: ", (int)StringID.Difficulty_Desc_3));
String TextLine1 = TotalNewText[0];
String TextLine2 = TotalNewText[1];
String TextLine3 = TotalNewText2[0];
String TextLine4 = TotalNewText2[1];
String TextLine5 = TotalNewText2[2];
//Obbenex has several worlds.~Each one ranging in difficulty.
DrawConcatinatedJustifiedText(TextLine1, Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 135 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(TextLine2, Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 155 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
//This level is Hard/Unyielding but still easier levels in other worlds~that you have not yet completed.~Would you like to:
DrawConcatinatedJustifiedText(Localization.GetText("This level is ", (int)StringID.Difficulty_Desc_2), Rescale(1.5f), Color.White, 1f,DifficultyText, Rescale(1.5f), DifficultyColor, 1f, ", "+Localize(StringID.Fg21b), Rescale(1.5f), Color.White, 1f, Reposition(new Vector2(400, 175 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(TextLine3, Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 195 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(TextLine4, Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 215 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(TextLine5, Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 235 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else
{
DrawConcatinatedJustifiedText(Localize(StringID.Fg20), Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 135 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(Localize(StringID.Fg20b), Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 155 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(Localize(StringID.Fg21),  Rescale(1.5f), Color.White, 1f, DifficultyText, Rescale(1.5f), DifficultyColor, 1f, Localize(StringID.Fg21b), Rescale(1.5f), Color.White, 1f, Reposition(new Vector2(400, 175 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
//This level is Hard/Unyielding but still easier levels in other worlds~that you have not yet completed.~Would you like to:
DrawConcatinatedJustifiedText(Localize(StringID.Fg21c), Rescale(1.5f), Color.White, 1f,"", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 195 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(Localize(StringID.Fg22), Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 215 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(Localize(StringID.Fg23), Rescale(1.5f), Color.White, 1f, "", Rescale(3f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 235 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
if (DifficultyWarningOverride && controllermatrix.ViewWOrldsPlayANyWay == 0 && Player_Dir.Obbenex_Player.IsUsingController == true)
{
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[5])), new Rectangle?(WhitePixel2x2Rectangle), FlagSettings.ResultsControolerCOlor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(115f, 20)), SpriteEffects.None, 0f);
}
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[5])), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(110f, 15)), SpriteEffects.None, 0f);
DrawJustifiedText(KPurchaseButtonStrings[5], Rescale(1.8f), (Reposition((KPurchadseButtonPositions[5]))), Color.White, 1f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);

if (DifficultyWarningOverride && controllermatrix.ViewWOrldsPlayANyWay == 1 && Player_Dir.Obbenex_Player.IsUsingController == true)
{
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[6])), new Rectangle?(WhitePixel2x2Rectangle), FlagSettings.ResultsControolerCOlor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(115f, 20)), SpriteEffects.None, 0f);
}
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[6])), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(110f, 15)), SpriteEffects.None, 0f);
DrawJustifiedText(KPurchaseButtonStrings[6], Rescale(1.8f), (Reposition((KPurchadseButtonPositions[6]))), Color.White, 1f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
if (TotalKnowledge >= ProposedKnowledgePurchaseCost &&  IAPOverride == false && DifficultyWarningOverride == false)
{
float IAPIconScaler = 0.8f;

if (MaxedRankInvalidPurchase == true)
{

DrawJustifiedText(Localize(StringID.IAP17), Rescale(1.5f), Reposition(new Vector2(400, 140 + MenuAdditive)), Color.White, IAPIconScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.IAP18), Rescale(1.5f), Reposition(new Vector2(400, 160 + MenuAdditive)), Color.White, IAPIconScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
for (Int32 K = 4; K < 5; K++)
{
if (Player_Dir.Obbenex_Player.IsUsingController == true)
{
pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[K])), new Rectangle?(WhitePixel2x2Rectangle),  FlagSettings.ResultsControolerCOlor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(75f, 20)), SpriteEffects.None, 0f);
}
pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[K])), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(70f, 15)), SpriteEffects.None, 0f);
DrawJustifiedText(KPurchaseButtonStrings[K], Rescale(2f), Reposition((KPurchadseButtonPositions[K])), Color.White, 0.8f, NewFont, pointSpritebatchbopLayer,  ScreenResolution, false, true);
}
return;
}
float ScaleNumberTypeBy = 2f;

if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
{
ScaleNumberTypeBy = 1.2f;
}

if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
{
DrawConcatinatedJustifiedText(Localize(StringID.IAP19), Rescale(ScaleNumberTypeBy), Color.White, IAPIconScaler, "", Rescale(2f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 205 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true); //"Last Transaction: "
float MenuHeightAdditional = 0f;
if (ScreenRatioUpwardsMultiplier != 1f)
{
MenuHeightAdditional = 7f;
}
DrawConcatinatedJustifiedText("", Rescale(ScaleNumberTypeBy), Color.White, IAPIconScaler, "" + ProposedKnowledgePurchaseCost, Rescale(ScaleNumberTypeBy), zygotes[0].NewColourObj.GetColour() * (ScaleNumberTypeBy*0.5f), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 220 + MenuHeightAdditional + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(355, 211 + MenuAdditive)), new Rectangle?(CoinRectangle), new Color(1f, 1f, 1f), 0f, new Vector2(0f, 0f), Rescale((ScaleNumberTypeBy * 1.5f)*CoinScaleMultiplier), SpriteEffects.None, 0f);
}
else
{
DrawConcatinatedJustifiedText(Localize(StringID.IAP19), Rescale(ScaleNumberTypeBy), Color.White*(ScaleNumberTypeBy*0.5f), IAPIconScaler, "", Rescale(2f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 180 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true); //"Last Transaction: "
DrawConcatinatedJustifiedText("", Rescale(ScaleNumberTypeBy), Color.White, IAPIconScaler, "" + ProposedKnowledgePurchaseCost, Rescale(ScaleNumberTypeBy), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(420, 210 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(355, 191 + MenuAdditive)), new Rectangle?(CoinRectangle), new Color(1f, 1f, 1f), 0f, new Vector2(0f, 0f), Rescale((ScaleNumberTypeBy * 1.5f)*CoinScaleMultiplier), SpriteEffects.None, 0f);
}
if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0) //Level not Unlocked (charge to play a level)
{
if (FlagSettings.Platform_UsingLocalizedText == true)
{
//This level is Locked
DrawConcatinatedJustifiedText(Localization.GetText("This level is locked", (int)StringID.GameArea_Locked), Rescale(2f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 135 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
//Unlock it by completing the previous level~or unlock it early by spending knowledge.~You can also unlock it by spending knowledge.
List<String> TotalNewText = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("Unlock it by completing the previous level~or unlock it early by spending knowledge.~You can also unlock it by spending knowledge.", (int)StringID.GameLevel_UnlockDesc1));
String TextLine1 = TotalNewText[0];
String TextLine2 = TotalNewText[1];
DrawConcatinatedJustifiedText(TextLine1, Rescale(1.2f), Color.White, IAPIconScaler, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White, 1f, Reposition(new Vector2(400, 155 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(TextLine2, Rescale(1.2f), Color.White, IAPIconScaler, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White, 1f, Reposition(new Vector2(400, 175 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else
{
DrawConcatinatedJustifiedText(Localize(StringID.Fg06), Rescale(2f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400,135 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);  // "This level is Locked"
DrawConcatinatedJustifiedText(Localize(StringID.Fg07), Rescale(1.2f), Color.White, IAPIconScaler, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White, 1f, Reposition(new Vector2(400, 155 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);  // "Unlock it by completing the previous level"
DrawConcatinatedJustifiedText(Localize(StringID.Fg08), Rescale(1.2f), Color.White, IAPIconScaler, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White, 1f, Reposition(new Vector2(400, 175 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);  // "or unlock it early by spending knowledge."
}
}
else //Cue text for other Purchases
{
if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 1)
{
DrawConcatinatedJustifiedText(Localize(StringID.IAP21), Rescale(1.5f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 140 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 2)
{
DrawConcatinatedJustifiedText(Localize(StringID.IAP22), Rescale(1.5f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 140 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 3)
{
DrawConcatinatedJustifiedText(Localize(StringID.NuRS13), Rescale(1.5f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 140 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 4)
{
DrawConcatinatedJustifiedText(Localize(StringID.NuRS14), Rescale(1.5f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 140 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 5)
{
DrawConcatinatedJustifiedText(Localize(StringID.NuRS15), Rescale(1.5f), Color.White, IAPIconScaler, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 140 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
}

for (Int32 K = 0; K < 2; K++)
{
if (Player_Dir.Obbenex_Player.IsUsingController == true)
{
if (controllermatrix.SelectedUseKnowledge == 0 && K == 0 || controllermatrix.SelectedUseKnowledge == 1 && K == 1)
{
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[K])), new Rectangle?(WhitePixel2x2Rectangle), FlagSettings.ResultsControolerCOlor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(70f, 15) + new Vector2(5, 5)), SpriteEffects.None, 0f);
}
}
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[K])), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(70f, 15)), SpriteEffects.None, 0f);
float ScaleNumberTypeBy2 = 2f;
if (language == Language.French)
{
ScaleNumberTypeBy2 = 1.2f;
}
if (K == 1 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
{
if (FlagSettings.Platform_UsingLocalizedText == true)
{
DrawJustifiedText(Localization.GetText("UNLOCK", (int)StringID.Button_Unlock), Rescale(ScaleNumberTypeBy2), Reposition(KPurchadseButtonPositions[K]), Color.White, 0.8f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
else
{
DrawJustifiedText(Localize(StringID.MissionInfoUnlock), Rescale(ScaleNumberTypeBy2), Reposition(KPurchadseButtonPositions[K]), Color.White, 0.8f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
}
else
{
float ScaleExtraMultiplier = 1f;
if (language == Language.French)
{
ScaleExtraMultiplier = 0.8f;
}
DrawJustifiedText(KPurchaseButtonStrings[K], Rescale(2f*ScaleExtraMultiplier), Reposition((KPurchadseButtonPositions[K])), Color.White, 0.8f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
}

}
else //Cant Afford text
{
if (DifficultyWarningOverride == false)
{
Single CantAffordIAPOverlayScaler = 0.7f;
Color CantAffordIAPOverlayColor = new Color(255, 255, 255);

Single ScaleNumberTypeBy = 1.5f;
if (MenuZoom.X < 20)
{
ScaleNumberTypeBy = 1.5f;
if (language == Language.French)
{
ScaleNumberTypeBy = 1.2f;
}

if (ObbenexRush == true)
{
DrawJustifiedText(Localize(StringID.NuRS23), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 140 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.NuRS22)+GetLevelsForUnocks(1,0), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 160 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.NuRS21) + EvolutionLevel, Rescale(ScaleNumberTypeBy*0.8f), Reposition(new Vector2(400, 180 + MenuAdditive)), new Color(255,100,100), 0.8f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
else
{
DrawJustifiedText(Localize(StringID.Fg43), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 140 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.Fg05), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 160 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.IAP07_A), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 180 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[4])), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(110f, 15)), SpriteEffects.None, 0f);
DrawJustifiedText(KPurchaseButtonStrings[4], Rescale(2f), (Reposition((KPurchadseButtonPositions[4]))), Color.White, 1f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
else
{
Color DisplayValue;
if (IAPOverride == false && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission>0)
{
DrawJustifiedText(Localize(StringID.IAP01), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 140 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.IAP02), Rescale(ScaleNumberTypeBy), Reposition(new Vector2(400, 160 + MenuAdditive)), CantAffordIAPOverlayColor, CantAffordIAPOverlayScaler, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);

float ScaleNumberTypeBy2 = 1.2f;
DisplayValue = zygotes[0].NewColourObj.GetColour();

DisplayValue.G = DisplayValue.B;
DrawConcatinatedJustifiedText(Localize(StringID.IAP19), Rescale(ScaleNumberTypeBy2), Color.White, 0.8f, "", Rescale(2f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 215 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText("", Rescale(ScaleNumberTypeBy2), Color.White, 0.8f, "" + ProposedKnowledgePurchaseCost, Rescale((ScaleNumberTypeBy2)), DisplayValue, 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 233 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(355, 221 + MenuAdditive)), new Rectangle?(CoinRectangle), new Color(1f, 1f, 1f), 0f, new Vector2(0f, 0f), Rescale((ScaleNumberTypeBy2 * 1.5f)*CoinScaleMultiplier), SpriteEffects.None, 0f);
}
else
{
CantAffordIAPOverlayColor = new Color(255, 255, 255);
}
if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
{
if (FlagSettings.Platform_UsingLocalizedText == true)
{
//This level is locked
DrawConcatinatedJustifiedText(Localization.GetText("This level is locked", (int)StringID.GameArea_Locked), Rescale(2f), Color.White, 0.8f, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400,135 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
//Unlock it by completing the previous level~or unlock it early by spending knowledge.~You can also unlock it by spending knowledge.

List<String> TotalNewText = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("Unlock it by completing the previous level~or unlock it early by spending knowledge.~You can also unlock it by spending knowledge.", (int)StringID.GameLevel_UnlockDesc1));
String TextLine1 = TotalNewText[0];
String TextLine2 = TotalNewText[1];
DrawConcatinatedJustifiedText(TextLine1, Rescale(1.2f), Color.White * 0.5f, 0.8f, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White * 0.8f, 1f, Reposition(new Vector2(400, 155 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText(TextLine2, Rescale(1.2f), Color.White * 0.5f, 0.8f, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White * 0.8f, 1f, Reposition(new Vector2(400, 175 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
float ConstMultiplier = 1f;
if (language == Language.French)
{
ConstMultiplier = 0.95f;
}
DrawConcatinatedJustifiedText(Localization.GetText("However, you don't have enough knowledge.", (int)StringID.GameLevel_UnlockDesc2), Rescale(1.2f*ConstMultiplier), Color.White * 0.5f, 0.8f, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White * 0.8f, 1f, Reposition(new Vector2(400, 195 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
else
{

DrawConcatinatedJustifiedText(Localize(StringID.Fg06), Rescale(2f), Color.White, 0.8f, "", Rescale(1.5f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400,135 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true); //"This level is Locked"
DrawConcatinatedJustifiedText(Localize(StringID.Fg07), Rescale(1.2f), Color.White * 0.5f, 0.8f, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White * 0.8f, 1f, Reposition(new Vector2(400, 155 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true); //"Unlock it by completing the previous level"
DrawConcatinatedJustifiedText(Localize(StringID.Fg09), Rescale(1.2f), Color.White * 0.5f, 0.8f, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White * 0.8f, 1f, Reposition(new Vector2(400, 175 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true); //"However, you only have " + TotalKnowledge + " knowledge."
DrawConcatinatedJustifiedText(Localize(StringID.Fg10), Rescale(1.2f), Color.White * 0.5f, 0.8f, "", Rescale(1f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2f), Color.White * 0.8f, 1f, Reposition(new Vector2(400, 195 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
}
float ScaleNumberTypeBy2 = 1.2f;
DisplayValue = zygotes[0].NewColourObj.GetColour();
DisplayValue.G = DisplayValue.B;
DrawConcatinatedJustifiedText(Localize(StringID.IAP19), Rescale(ScaleNumberTypeBy2), Color.White, 0.8f, "", Rescale(2f), zygotes[0].NewColourObj.GetColour(), 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 215 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
DrawConcatinatedJustifiedText("", Rescale(ScaleNumberTypeBy2), Color.White, 0.8f, "" + ProposedKnowledgePurchaseCost, Rescale((ScaleNumberTypeBy2)), DisplayValue, 1f, "", Rescale(2.5f), Color.White, 1f, Reposition(new Vector2(400, 233 + MenuAdditive)), NewFont, pointSpritebatchbopLayer, true);
blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(355, 221 + MenuAdditive)), new Rectangle?(CoinRectangle), new Color(1f, 1f, 1f), 0f, new Vector2(0f, 0f), Rescale((ScaleNumberTypeBy2 * 1.5f) * CoinScaleMultiplier), SpriteEffects.None, 0f);
SetOKOrCancel(true);
}
else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 6 && ObbenexRush == true)
{
Int32 EndLevelThisWorld = GetLevelsForUnocks(CurrentWorld, ActiveLevel);
DrawJustifiedText(Localize(StringID.NuRS24), Rescale(2), Reposition(new Vector2(400, 178)), Color.White, 1f, NewFont, PointBlendBatch, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.NuRS22) + EndLevelThisWorld, Rescale(1.5f), Reposition(new Vector2(400, 220)), Color.White, 1f, NewFont, PointBlendBatch, ScreenResolution, false, true);
DrawJustifiedText(Localize(StringID.NuRS21) + EvolutionLevel, Rescale(1.5f), Reposition(new Vector2(400, 240)), new Color(255,100,100), 0.8f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
Int32 LoopStart = 2;
Int32 Endtart = 4;
if (ObbenexRush == true)
{
if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 6) //SPECIAL NR RUSH MODE PURCHASE
{
LoopStart = 4;
Endtart = 5;
}
}
for (Int32 K = LoopStart; K < Endtart; K++)
{
if (Platform_InAppPurchasesEnabled == true || K != 3)
{
if (LoopStart == 2 && Endtart == 4 && Player_Dir.Obbenex_Player.IsUsingController == true)
{
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[K])), new Rectangle?(WhitePixel2x2Rectangle), FlagSettings.ResultsControolerCOlor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(115f, 20)), SpriteEffects.None, 0f);
}
PointBlendBatch.Draw(NumericTileSheet, Reposition((KPurchadseButtonPositions[K])), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * 0.8f, 0f, Vector2.One, Reposition(new Vector2(110f, 15)), SpriteEffects.None, 0f);
DrawJustifiedText(KPurchaseButtonStrings[K], Rescale(2f), Reposition((KPurchadseButtonPositions[K])), Color.White, 1f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
}
}
}
}
}
}
}
}
}
