/*
 * Implements PersistStrategy with one XML file per save name in Application.persistentDataPath.
 * save writes a State root holding a Settings element with one child per setting, plus an Objects
 * element with one Object per registered object. load rebuilds a PersistentState from that layout,
 * and exist reports whether the file is present.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace PersistentData {
public class PersistStrategyUnityXML : PersistStrategy
{

    private const string FILENAME = "_data.xml";

    public void save(string savename, PersistentState state)
    {

        // For example, the save name "slot1" gives "<persistentDataPath>/slot1_data.xml".
        string path = Application.persistentDataPath + "/" + savename + FILENAME;
        
        XmlWriter w = new XmlTextWriter(path, System.Text.Encoding.UTF8);
        w.WriteStartDocument();
        w.WriteStartElement("State");

        string val = string.Empty;

        w.WriteStartElement("Settings");
        foreach (string key in state.settings.Keys)
        {
            val = state.settings[key];
            // Setting keys become element names, so each key must be a valid XML name.
            w.WriteElementString(key, val);
        }
        w.WriteEndElement();




        w.WriteStartElement("Objects");
        foreach (PersistentObject obj in state.objetcs.Values)
        {
            w.WriteStartElement("Object");

            w.WriteElementString("id", obj.id.ToString());
            w.WriteElementString("resourceName", obj.resourceName);


            foreach (string key in obj.data.Keys)
            {
                val = obj.data[key];
                w.WriteElementString(key, val);
            }


            w.WriteEndElement(); // "Object"
        }
        w.WriteEndElement();

        w.WriteEndElement();  // "State"
        w.WriteEndDocument();

        w.Flush();
        w.Close();
        w = null;
    }


    public PersistentState load(string savename)
    {
        string path = Application.persistentDataPath + "/" + savename + FILENAME;

        PersistentState state = new PersistentState();


        XmlDocument doc = new XmlDocument();
        // With no resolver set, external references such as a DTD are not fetched while parsing.
        doc.XmlResolver = null;
        // Throws when the file is missing; callers can check exist first.
        doc.Load(path);

        

        XmlNodeList settingsXML = doc.GetElementsByTagName("Settings");
        foreach (XmlNode s in settingsXML)
        {
            foreach (XmlNode k in s.ChildNodes)
            {
                
                state.settings[k.Name] = k.InnerText;
            }
        }



        XmlNodeList objectsXML = doc.GetElementsByTagName("Object");
        foreach (XmlNode obj in objectsXML)
        {
            long id = long.Parse(obj["id"].InnerText);
            // Each object is a plain PersistentObject carrier holding id, resourceName and data.
            // If an id repeats, the last one read is kept.
            state.objetcs[id] = new PersistentObject();
            state.objetcs[id].id = id;
            state.objetcs[id].resourceName = obj["resourceName"].InnerText;
            state.objetcs[id].data = new Dictionary<string, string>();
            foreach (XmlNode variableNode in obj.ChildNodes)
            {
                // Any data entry named id or resourceName is dropped here, because those names
                // hold the object's own fields.
                if(variableNode.Name != "id" && variableNode.Name != "resourceName") {
                    state.objetcs[id].data[variableNode.Name] = variableNode.InnerText;
                }
                
            }
        }
        

        return state;
    }
    
    
    public bool exist(string savename)
    {
        string path = Application.persistentDataPath + "/" + savename + FILENAME;
        return File.Exists(path);
    }
}
}
