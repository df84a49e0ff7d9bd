/*
 * A list of rectangles kept free of duplicates by Add, comparing by value through
 * Rectangle.Equals. The indexer setter skips that check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraSpellChecker.Native {
	public class RectangleList {
		List<Rectangle> rectangles;
		public RectangleList() {
			this.rectangles = new List<Rectangle> ();
		}
		public Rectangle this[int index] {
			get { return Rectangles[index]; }
			set { Rectangles[index] = value; }
		}
		protected List<Rectangle> Rectangles { get { return rectangles; } }
		public void Add(Rectangle rectangle) {
			if(!Contains(rectangle))
				Rectangles.Add(rectangle);
		}
		/// <summary>
		/// Appends the other list's entries as they are, so values already present can appear
		/// twice.
		/// </summary>
		public void AddRange(RectangleList rectangles) {
			Rectangles.AddRange(rectangles.Rectangles);
		}
		public bool Contains(Rectangle rectangle) {
			for(int i = 0; i < Count; i++) {
				if(rectangle.Equals(Rectangles[i])) return true;
			}
			return false;
		}
		public int Count { get { return Rectangles.Count; } }
		/// <summary>
		/// Removes only the first equal rectangle; an absent one is ignored.
		/// </summary>
		public void Remove(Rectangle rectangle) {
			for(int i = 0; i < Count; i++) {
				if(rectangle.Equals(Rectangles[i])) {
					Rectangles.RemoveAt(i);
					break;
				}
			}
		}
		public void Clear() {
			Rectangles.Clear();
		}
	}
}
