// Replacement of the SpriteTile tile-map package (namespace SpriteTile): a level of layers, each a
// grid of tiles (set and tile number) with a colour per tile, kept so that the host can show them,
// and the screen pixel to tile conversion through the camera. Own code written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

namespace SpriteTile
{
	public struct Int2
	{
		public int x;
		public int y;
		public Int2(int x, int y) { this.x = x; this.y = y; }
	}

	public enum LayerLock { None, Static }

	public class TileLayer
	{
		public readonly Int2 size;
		public readonly float tile_size;
		public readonly int[,] sets;
		public readonly int[,] numbers;
		public readonly Color[,] colors;

		public TileLayer(Int2 size, float tile_size)
		{
			this.size = size;
			this.tile_size = tile_size;
			sets = new int[size.x, size.y];
			numbers = new int[size.x, size.y];
			colors = new Color[size.x, size.y];
			for (int x = 0; x < size.x; x++)
			{
				for (int y = 0; y < size.y; y++) { colors[x, y] = Color.white; }
			}
		}
	}

	public static class Tile
	{
		static Camera camera;

		public static List<TileLayer> layers { get; } = new List<TileLayer>();

		public static void SetCamera() { camera = Camera.main; }

		public static void NewLevel(Int2 mapSize, int layer, float tileSize, float zPosition, LayerLock layerLock)
		{
			layers.Clear();
			AddLayer(mapSize, layer, tileSize, zPosition, layerLock);
		}

		public static void AddLayer(Int2 mapSize, int layer, float tileSize, float zPosition, LayerLock layerLock)
		{
			layers.Add(new TileLayer(mapSize, tileSize));
		}

		public static void EraseLevel() { layers.Clear(); }

		public static Int2 GetMapSize() { return layers[0].size; }

		public static void SetTile(Int2 position, int set, int tile) { SetTile(position, 0, set, tile); }

		public static void SetTile(Int2 position, int layer, int set, int tile)
		{
			layers[layer].sets[position.x, position.y] = set;
			layers[layer].numbers[position.x, position.y] = tile;
		}

		public static void SetColor(Int2 position, Color color) { layers[0].colors[position.x, position.y] = color; }

		// The ambient light is the renderer's, which is not here.
		public static void SetAmbient(Color color, int layer) { }

		// Tile (x, y) is centred at (x, y) * tile size; false where the pixel lies outside the map.
		public static bool ScreenToMapPosition(Vector2 screenPosition, out Int2 mapPosition)
		{
			Camera view = camera ?? Camera.main;
			float units_per_pixel = 2f * view.orthographicSize / Screen.height;
			float world_x = view.transform.position.x + (screenPosition.x - Screen.width / 2f) * units_per_pixel;
			float world_y = view.transform.position.y + (screenPosition.y - Screen.height / 2f) * units_per_pixel;
			float tile_size = layers[0].tile_size;
			mapPosition = new Int2((int)System.Math.Round(world_x / tile_size), (int)System.Math.Round(world_y / tile_size));
			return mapPosition.x >= 0 && mapPosition.y >= 0 && mapPosition.x < layers[0].size.x && mapPosition.y < layers[0].size.y;
		}
	}
}
