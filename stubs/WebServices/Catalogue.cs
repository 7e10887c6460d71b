// Stand-in data: the catalogue of albums that the web-service stand-ins search, read from catalogue.tsv beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WebServices
{
    public sealed class Album
    {
        public int Id;
        public string Artist;
        public string Title;
        /// <summary>Cover sizes, largest first.</summary>
        public List<System.Drawing.Size> Sizes = new List<System.Drawing.Size>();

        public bool Matches(string query)
        {
            string text = (Artist + " " + Title).ToLowerInvariant();
            string[] words = Words(query);
            return words.Length > 0 && words.All(w => text.Contains(w));
        }

        /// <summary>The query's words: a quoted phrase counts as its words.</summary>
        internal static string[] Words(string query)
        {
            return (query ?? "").ToLowerInvariant().Split(new[] { ' ', '+', ',', '-', '\t', '"' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public static class Catalogue
    {
        static List<Album> albums;

        public static List<Album> Albums
        {
            get
            {
                if (albums == null)
                {
                    // CodeBase, not Location: a test runner may run a shadow copy of the assembly without the data file.
                    albums = Load(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Catalogue).Assembly.CodeBase).LocalPath), "catalogue.tsv"));
                }
                return albums;
            }
        }

        public static List<Album> Load(string path)
        {
            var list = new List<Album>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                string[] cols = line.Split('\t');
                var album = new Album { Id = list.Count, Artist = cols[0], Title = cols[1] };
                foreach (string size in cols[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] wh = size.Split('x');
                    album.Sizes.Add(new System.Drawing.Size(int.Parse(wh[0]), int.Parse(wh[1])));
                }
                list.Add(album);
            }
            return list;
        }

        /// <summary>Albums whose artist and title hold every word of the query.</summary>
        public static List<Album> Search(string query)
        {
            return Albums.Where(a => a.Matches(query)).ToList();
        }

        public static Album Get(int id)
        {
            return id >= 0 && id < Albums.Count ? Albums[id] : null;
        }
    }
}
