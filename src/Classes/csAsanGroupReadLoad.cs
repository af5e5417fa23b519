/*
 * Loads, saves and builds a selectable three-level person tree, and turns its ticked nodes into
 * contact rows. A tree comes either from a binary file in the Data folder under
 * winLoginUserNamePass.Direct, which SaveTree writes and LoadTree or GetAsanGroupPerson read, or
 * from the person and phone tables returned by Persons.GetPersons and Phm.Get_phm. Every loader
 * except GetAllPersonWithMob also stores its tree in the static lstPersons, and ischeck edits that
 * tree in place to tick or clear a node with its descendants. So ischeck needs a loader to have
 * run first, and SaveTree must write the ticked state before GetAsanGroupPerson can read it.
 */
using Asan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SendMessageProject.Classes
{
    public class csAsanGroupReadLoad
    {

         
        /// <summary>
        /// Deserializes the file through PersonTreeBinder, stores a new list in lstPersons and
        /// returns the list. Both lists hold the same node objects, so ischeck edits show through
        /// the returned list as well. A missing file makes File.Open throw. If the root object is
        /// not a sequence of roots, the as-cast yields null and ToList throws.
        /// </summary>
        public static List<Person_Level_0> LoadTree(string filename)
        {
            using (System.IO.Stream stream = System.IO.File.Open(winLoginUserNamePass.Direct + "\\Data\\" + filename + ".accdb", System.IO.FileMode.Open))
            {
                var bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Binder = new PersonTreeBinder();
                Object obj = bin.Deserialize(stream);
                List<Person_Level_0> temp = (obj as IEnumerable<Person_Level_0>).ToList();
                lstPersons= temp.ToList();
                return temp;
            }
        }

        /// <summary>
        /// Reads a saved tree the same way LoadTree does and gathers the Code of every ticked node
        /// on all three levels. It then left-joins those codes with the person and phone tables
        /// found under Address, giving one contact row per match.
        /// </summary>
        public static List<csReplaceMessage> GetAsanGroupPerson(string filename, string Address)
        {
            List<csReplaceMessage> cs = new List<csReplaceMessage>();
            using (System.IO.Stream stream = System.IO.File.Open(winLoginUserNamePass.Direct + "\\Data\\" + filename + ".accdb", System.IO.FileMode.Open))
            {
                var bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Binder = new PersonTreeBinder();
                Object obj = bin.Deserialize(stream);
                Person_Level_0[] temp = (obj as IEnumerable<Person_Level_0>).ToArray();
                lstPersons = temp.ToList();
                List<long> cod = new List<long>();
                // Each node's own ischecked decides whether it is added, so a ticked root and its
                // ticked children are each added as separate codes.
                foreach (var q in lstPersons)
                {
                    if (q.ischecked == true)
                    {
                        cod.Add(q.Code);
                    }

                    // A root's subGroup may be null. The lifted comparison null > 0 is false, so
                    // that branch is skipped.
                    if (q.subGroup?.Count > 0)
                    {                        
                        foreach (var q2 in q.subGroup)
                        {
                            if (q2.ischecked == true)
                            {
                                cod.Add(q2.Code);
                            }
                            if (q2.subGroup.Count > 0)
                            {
                                foreach (var q3 in q2.subGroup)
                                {
                                    if (q3.ischecked == true)
                                    {
                                        cod.Add(q3.Code);
                                    }
                                }                             
                            }
                        }
                    }
                }

                // Every collected code yields at least one row. A code with no person gives empty
                // strings and Jens 0. A null subgj?.Code matches no phone row, and a person
                // without a phone row gets empty Mobile, Tell2, BirthDate and PostallCode. Several
                // matches multiply rows: one code with two phone rows gives two rows.
                cs = (from cods in cod join p in Persons.GetPersons(Address + "\\") on cods equals p.Code into gj from subgj in gj.DefaultIfEmpty()
                                join ph in Phm.Get_phm(Address + "\\") on subgj?.Code equals (long?)ph.Code into gj0 from subgj0 in gj0.DefaultIfEmpty()
                                select new csReplaceMessage()
                                {
                                    CustomerName = subgj == null ? "" : subgj.Name,
                                    Code = subgj == null ? "" : subgj.Code.ToString(),
                                    Tell = subgj == null ? "" : subgj.Tell,
                                    Mab = subgj == null ? "" : subgj.Mab.ToString(),
                                    Jens = subgj == null ? 0 : subgj.Gender,
                                    Mobile = subgj0 == null ? "" : subgj0.Mobile,
                                    Tell2 = subgj0 == null ? "" : subgj0.Tell2,
                                    BirthDate = subgj0 == null ? "" : subgj0.BirthDate.ToString(),
                                    PostallCode = subgj0 == null ? "" : subgj0.PostalCode.ToString(),
                                }).ToList();

               
                return cs;

            }

        }


        /// <summary>
        /// Shared tree state for the class. Each loader that assigns it replaces it, and ischeck
        /// changes its nodes in place, so the last such loader called decides which tree ischeck
        /// works on.
        /// </summary>
        public static List<Person_Level_0> lstPersons { get; set; }

        public static List<IdPErs> lstPersonsSelect { get; set;  }
        /// <summary>
        /// Writes the whole list, including each node's ischecked and ExpanderOpen, to the path the
        /// loaders read from. FileMode.Create replaces any existing file.
        /// </summary>
        public static void  SaveTree(List<Person_Level_0> persons, string filename)
        {
            using (System.IO.Stream stream = System.IO.File.Open(winLoginUserNamePass.Direct + "\\Data\\" + filename + ".accdb", System.IO.FileMode.Create))
            {
                var bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin.Serialize(stream, persons);
            }           
        }

        /// <summary>
        /// Nodes whose Parent is below 10 become roots. People whose Parent equals a root's Code
        /// become its level-1 children, and their children become level 2. Anything deeper is left
        /// out. Each inner query scans the whole of All again for every node.
        /// </summary>
        public static IEnumerable<Person_Level_0> GetAllPerson(string DataDir)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            List<Persons> All = Persons.GetPersons(DataDir);            
            sw.Stop();
            sw.Reset();
            sw.Start();
            IEnumerable<Person_Level_0> temp = (from a in All where a.Parent < 10 select new Person_Level_0()
            {
                ExpanderOpen=false,
                    Code = a.Code,
                    FullName = a.Name,
                    subGroup = (from p in All where p.Parent == a.Code select new Person_Level_1()
                {
                    ExpanderOpen=false,
                        FullName = p.Name,
                        Code = p.Code,
                        Parent = p.Parent,
                        subGroup = (from p1 in All
                                    where p1.Parent == p.Code
                                    select new Person_Level_2()
                                    {
                                        Code = p1.Code,
                                        FullName = p1.Name,
                                        Parent = p1.Parent
                                    }).ToList()

                    }).ToList()
            });
            sw.Stop();
            // temp is a deferred query. lstPersons gets one materialized set of nodes, while each
            // enumeration of the returned sequence builds fresh nodes that ischeck does not touch.
            lstPersons = temp.ToList();
            return temp;
        }


        /// <summary>
        /// Sets ischecked on one node and all its descendants in lstPersons and opens or closes
        /// their expanders. _base 1 treats _code as a root, _base 2 as a level-1 node, and any
        /// other value changes nothing. A code that is not found is ignored.
        /// </summary>
        public static void ischeck(long _code, bool _flagch, int _base)
        {
            if (_base == 1)
            {

                Person_Level_0 temp = lstPersons.Where(w => w.Code == _code).FirstOrDefault();
                if (temp != null)
                {
                    temp.ischecked = _flagch;
                    temp.ExpanderOpen = _flagch;
                    // ToList copies only the list, not the nodes, so the edits below land on the
                    // tree held in lstPersons.
                    List<Person_Level_1> temp1 = temp.subGroup.ToList();
                    for (int i = 0; i < temp1.Count; i++)
                    {
                        temp.ExpanderOpen = _flagch;
                        temp1[i].ischecked = _flagch;
                        temp1[i].ExpanderOpen = _flagch;
                        List<Person_Level_2> temp2 = temp1[i].subGroup.ToList();
                        for (int z = 0; z < temp2.Count; z++)
                        {

                            // Level-2 nodes get only ischecked; their ExpanderOpen keeps its
                            // value.
                            temp2[z].ischecked = _flagch;
                        }
                    }


                }
            }
            else if (_base == 2)
            {
                // The root is found from the first three digits of the level-1 code: code 101005
                // gives root 101. A code shorter than three digits makes Substring throw.
                long cod = long.Parse(_code.ToString().Substring(0, 3));
                Person_Level_0 temp = lstPersons.Where(w => w.Code == cod).FirstOrDefault();
                if (temp != null)
                {
                    Person_Level_1 lst = temp.subGroup.Where(w => w.Code == _code).FirstOrDefault();
                    if (lst != null)
                    {
                        List<Person_Level_2> temp1 = lst.subGroup.ToList();
                        lst.ischecked = _flagch;
                        lst.ExpanderOpen = _flagch;
                        // Ticking opens the root, but clearing leaves the root's expander as it
                        // was. The root's own ischecked is not changed in this branch.
                        if(_flagch)
                        {
                            temp.ExpanderOpen = _flagch;
                        }
                        for (int i = 0; i < temp1.Count; i++)
                        {
                            temp1[i].ischecked = _flagch;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Produces a flat list, not a tree. Each person with at least one all-digit phone field
        /// becomes a root with an empty subGroup, and the list replaces lstPersons.
        /// </summary>
        public static  IEnumerable<Person_Level_0> GetAllPersonMob(string DataDir)
        {
            List<csReplaceMessage> cs = (from p in Persons.GetPersons(DataDir + "\\") join q in Phm.Get_phm(DataDir + "\\") on p.Code equals q.Code into gj
                                         from subgj in gj.DefaultIfEmpty()
                                         select new csReplaceMessage()
                                         {
                                             Code = p.Code.ToString(),
                                             CustomerName = p.Name,
                                             Tell = p.Tell,
                                             Mobile = subgj == null ? "" : subgj.Mobile,
                                             Tell2 = subgj == null ? "" : subgj.Tell2,
                                         }).ToList();

             // The pattern needs one or more digits and nothing else, so an empty string, "12 34"
             // or "+12" fails. long.Parse cannot fail here because Code came from a long.
             var cs2 =  cs.Where(p => Regex.IsMatch(p.Mobile, "^\\d+$") == true || Regex.IsMatch(p.Tell2, "^\\d+$")==true || Regex.IsMatch(p.Tell, "^\\d+$")==true ).Select(z => new Person_Level_0()
             {
                 Code=long.Parse(z.Code),
                 FullName=z.CustomerName,
                 ischecked=false,
                 ExpanderOpen=false,
                 subGroup =new List<Person_Level_1>()
             }).ToList();
                    lstPersons = cs2;
            return cs2;          

        }

        /// <summary>
        /// Uses the same digit filter as GetAllPersonMob, but also gives each kept person a Parent
        /// derived from the length of its code. The list is flat with subGroup left null, and
        /// lstPersons is not updated.
        /// </summary>
        public static List<Person_Level_0> GetAllPersonWithMob(string DataDir)
        {
            List<csReplaceMessage> cs = (from p in Persons.GetPersons(DataDir + "\\")
                                         join q in Phm.Get_phm(DataDir + "\\") on p.Code equals q.Code into gj
                                         from subgj in gj.DefaultIfEmpty()
                                         select new csReplaceMessage()
                                         {
                                             Code = p.Code.ToString(),
                                             Parent=p.Code.ToString().Length != 3 ? p.Code.ToString().Length != 6 ? p.Code.ToString().Substring(0,6) : p.Code.ToString().Substring(0,3) : "0",
                                             CustomerName = p.Name,
                                             Tell = p.Tell,
                                             Mobile = subgj == null ? "" : subgj.Mobile,
                                             Tell2 = subgj == null ? "" : subgj.Tell2,
                                         }).ToList();

            var cs2 = cs.Where(p => Regex.IsMatch(p.Mobile, "^\\d+$") == true || Regex.IsMatch(p.Tell2, "^\\d+$") == true || Regex.IsMatch(p.Tell, "^\\d+$") == true).Select(p => new Person_Level_0()
            {
                Code = long.Parse(p.Code),               
                FullName = p.CustomerName,
                ischecked = false,             
                Parent =long.Parse(p.Parent)
            }).ToList();
            return cs2;
        }



        #region Classes

        /// <summary>
        /// Root node. [Serializable] lets SaveTree write it with BinaryFormatter. Among the loaders
        /// here only GetAllPersonWithMob fills Parent, and there subGroup stays null.
        /// </summary>
        [Serializable()]
        public class Person_Level_0
        {
            public bool ExpanderOpen
            {
                get;
                set;
            }
            public long Code
            {
                get;
                set;
            }
            public string FullName
            {
                get;
                set;
            }
            public bool ischecked
            {
                get;
                set;
            }

            public List<Person_Level_1> subGroup
            {
                get;
                set;
            }
            public long Parent
            {
                get;
                set;
            }

        }
        /// <summary>
        /// Middle node. In GetAllPerson its Parent holds its root's Code, and ischeck expects its
        /// Code to begin with that root's three digits.
        /// </summary>
        [Serializable()]
        public class Person_Level_1
        {
            public bool ExpanderOpen
            {
                get;
                set;
            }
            public long Code
            {
                get;
                set;
            }
            public string FullName
            {
                get;
                set;
            }            
            public long Parent
            {
                get;
                set;
            }

            public bool ischecked
            {
                get;
                set;
            }

            public List<Person_Level_2> subGroup
            {
                get;
                set;
            }

        }
        /// <summary>
        /// Leaf node with no subGroup, so a tree built here has at most three levels.
        /// </summary>
        [Serializable()]
        public class Person_Level_2
        {
            public bool ExpanderOpen
            {
                get;
                set;
            }
            public long Code
            {
                get;
                set;
            }
            public string FullName
            {
                get;
                set;
            }        
            public long Parent
            {
                get;
                set;
            }

            public bool ischecked
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Wraps a single string id; it is the element type of lstPersonsSelect.
        /// </summary>
        public class IdPErs
        {
            public string id
            {
                get;
                set;
            }
            public IdPErs(string _id) 
            {
                id = _id;
            }
        }

        /// <summary>
        /// Limits deserialization to the three node types and lists of them. Any other type name,
        /// or a name that fails to resolve, throws SerializationException and aborts Deserialize.
        /// </summary>
        private sealed class PersonTreeBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] allowedTypes =
            {
                typeof(Person_Level_0), typeof(Person_Level_1), typeof(Person_Level_2),
                typeof(List<Person_Level_0>), typeof(List<Person_Level_1>), typeof(List<Person_Level_2>)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // Array types are checked by their element type, so Person_Level_1[] passes
                // because Person_Level_1 is allowed.
                Type check = type != null && type.IsArray ? type.GetElementType() : type;
                if (check == null || !allowedTypes.Contains(check))
                {
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
                }
                return type;
            }
        }

        #endregion

    }
}
