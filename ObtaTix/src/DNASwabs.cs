using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
	class DNASwabs:GameObject//As you scroll through the upgrades menu as a certain layer loads, what appears behind it
	{
		public struct DNAPieces
		{
			public Vector2 Location;
			public int Column;
			public int type;
			public Color Clr;
		}
		
		
		public struct DNAStorage//used by the Spawn ship class to determine when a DNA bit should arrive
		{
			public DNAPieces[] piece;
		}
		
		int[] Columns;//how many columns per level
		Rectangle[] BGCrop;//to hide the corners
		float[] Xscale;//padding width of each DNA column depending on how many columns per level
		DNAStorage[] dnastorage;
		
		/// <summary>
		/// Builds the swab layout for every level in the world. Column counts come from the world
		/// and level index, so they are fixed; piece counts, heights, types and shades come from
		/// Rnd.
		/// </summary>
		public void SetUpDNAforWorld (int CurrentWorld,int[] NumberOfLevelsPerWorld,Random Rnd)
		{			
			int LevelsInWorld=NumberOfLevelsPerWorld[CurrentWorld];
			dnastorage=new DNAStorage[LevelsInWorld];
			Columns=new int [LevelsInWorld];
			BGCrop=new Rectangle[LevelsInWorld];
			Xscale=new float[LevelsInWorld];
			
			for(int i=0;i<LevelsInWorld;i++)
			{
				// k is in 0..2 and e is in 0..4, so Columns is 6 + (0..6)%3, which is 6 to 8. For
				// example, world 0, level 1: k=2, e=2, so there are 6+4%3=7 columns.
				int k=(CurrentWorld+1)*(i+1)%3;
				int e=(CurrentWorld+5+(i+1))%5;
				//Columns is 6 or more always
				Columns[i]=6+(k+e)%3;//the level has between 6 and 8 columns
				// Spreads the columns over 244 units whatever their count. With 8 columns,
				// Xscale=244/512≈0.48, so each column is about 30.5 units wide.
				Xscale[i]=244f/(Columns[i]*64);
				BGCrop[i]=new Rectangle(576,576,64,256);
				//for each Column there are a random amount of pieces
				
				int[] aiPiecesInColumn=new int[Columns[i]];//how many pieces in each column
				
				int ColumnsTotal=0;
				for (int k1=0; k1<Columns[i];k1++)
				{
					// Rnd.Next(k,max) needs max >= k. When e or k is 0 the cap is k+1, so the
					// column gets exactly k pieces, and a column can have 0 pieces.
					int MaxpiecesInColumnVariable=MathHelper.Min(30,(k+1)+(CurrentWorld+1)*e*k*e*k*e);
					aiPiecesInColumn[k1]=Rnd.Next(k,MaxpiecesInColumnVariable);
					
					ColumnsTotal+=aiPiecesInColumn[k1];
				}
				dnastorage[i].piece=new DNAPieces[ColumnsTotal];
				
				int PieceDistributor=0;
				// Sets the bounds for the piece-height roll. When e and k are both 0, k3 is always
				// below 3, so every piece gets height 1.
				int PieceDistributorMax=3+e*100+k*100;//distribution variable
				
				// counter is the offset of the current column's first piece in the flat piece
				// array.
				int counter=0;//we get the total of all previous columns
				for (int k1=0; k1<Columns[i];k1++)
				{//set the values for each of the available DNA pieces
					for (int k2=0;k2<aiPiecesInColumn[k1];k2++)
					{
						dnastorage[i].piece[k2+counter].Location.Y=0.4f*Rnd.Next(5,240);
						dnastorage[i].piece[k2+counter].Column=k1;
						
						// k3 below 300 gives height 1, below 500 gives height 3, and anything
						// higher gives height 7; a larger e or k gives more tall pieces.
						int k3=Rnd.Next(PieceDistributor,PieceDistributorMax);
						if(k3<300)
						{
							dnastorage[i].piece[k2+counter].type=1;
						}
						else if(k3<500)
						{
							dnastorage[i].piece[k2+counter].type=3;
						}
						else
						{
							dnastorage[i].piece[k2+counter].type=7;
						}
						
						float clr=Rnd.Next(40,100);
						dnastorage[i].piece[k2+counter].Clr=new Color(clr*0.01f,clr*0.01f,clr*0.01f);
					}
					counter+=aiPiecesInColumn[k1];
				}
			}
		}
		
		
		public void DrawDNASwabs(int CurrentWorld,SpriteBatch spritebatch, SpriteBatch blenbatch,Texture2D NumericTileSheet, Game1 Game1Instance, Rectangle WhitePixel2x2Rectangle,float MenuZoom, int ActiveLevel, float MenuLineAlpha,Rectangle WhitePixel)//draw the level title and the line that it sits on
		{
			// Swabs are drawn only when the menu is zoomed in and the level's rank is 3. Optimof01
			// maps zoom 1..20 onto fade 0..1.
			if (MenuZoom>1&&Game1Instance.GetRank(CurrentWorld,(ActiveLevel),0,false)==3)
			{
				float Optimof01=(MenuZoom-1f) / (20f - 1f);
				//Columns
				for (int i=0; i<Columns[ActiveLevel];i++)
				{
					blenbatch.Draw(NumericTileSheet,Game1Instance.Reposition(new Vector2(543f+64f*Xscale[ActiveLevel]*i,330)),
						new Rectangle?(BGCrop[ActiveLevel]), new Color(1f, 0f, 1f) * Optimof01*MenuLineAlpha,
	                       0f, Vector2.Zero,Game1Instance.Reposition(new Vector2(Xscale[ActiveLevel],0.4f)),
	                       SpriteEffects.None, 0f);		
				}
				//a huge list of pixel perfect swabs of pixels. dynamically scaled to exactly fit within the reported columns
				for(int i=0; i<dnastorage[ActiveLevel].piece.Length;i++)
				{
					DNAPieces CurrentPiece=dnastorage[ActiveLevel].piece[i];	
					blenbatch.Draw(NumericTileSheet,Game1Instance.Reposition(new Vector2(543f+CurrentPiece.Column*(64f*Xscale[ActiveLevel]),330+CurrentPiece.Location.Y)),
						new Rectangle?(WhitePixel), CurrentPiece.Clr*Optimof01* MenuLineAlpha,
	                       0f, Vector2.Zero,Game1Instance.Reposition(new Vector2(Xscale[ActiveLevel]*64,CurrentPiece.type)),
	                       SpriteEffects.None, 0f);		

				}
				//the shadow Left
				spritebatch.Draw(NumericTileSheet,Game1Instance.Reposition(new Vector2(543f,330)),
							new Rectangle?(new Rectangle(960,192,64,352)), new Color(1f, 1f, 1f) * Optimof01*MenuLineAlpha*.8f,
		                       0f, Vector2.Zero,Game1Instance.Reposition(new Vector2(3.8125f,.3f)),
		                       SpriteEffects.None, 0f);
			}
		}
		
	}
}
