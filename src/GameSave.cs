/*
 * Stores Game.current as a binary file under Application.persistentDataPath and reads it back.
 * save deletes any existing file and writes a new one. load returns false when no file exists;
 * otherwise it replaces Game.current with the deserialized object. Only load installs SaveBinder,
 * so a file naming a type outside the allowed set fails with a SerializationException rather than
 * producing an object.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class GameSave
{
    //Only lets the save file contain the game data types
    private sealed class SaveBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);

            // Type.GetType returns null for a name it cannot resolve, so unknown and disallowed
            // types both end here.
            if (type == null || !isAllowed(type))
            {
                throw new SerializationException("Unexpected type in save file: " + typeName);
            }

            return type;
        }

        private static bool isAllowed(Type type)
        {
            // Arrays are judged by their element type, e.g. Character[] passes.
            if (type.IsArray)
            {
                return isAllowed(type.GetElementType());
            }

            if (type.IsPrimitive || type == typeof(string) || type == typeof(Game) || type == typeof(Character))
            {
                return true;
            }

            // Generic collections from the core library pass only if each type argument does.
            // Dictionary<int, List<Character>> passes because int is primitive and List<Character>
            // reduces to Character.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic" && type.Assembly == typeof(object).Assembly)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!isAllowed(argument))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }
    }

    //It saves the data of the user (coins, record, position of characters, etc.)
    public static void save()
    {
        if (File.Exists(Application.persistentDataPath + "/CrossyRoadSave.cr"))
        {
            File.Delete(Application.persistentDataPath + "/CrossyRoadSave.cr");
        }

        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(Application.persistentDataPath + "/CrossyRoadSave.cr");
        bf.Serialize(file, Game.current);
        file.Close();

    }

    //Load the user information
    public static bool load()
    {
        if (File.Exists(Application.persistentDataPath + "/CrossyRoadSave.cr"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/CrossyRoadSave.cr", FileMode.Open);
            // Any exception from Deserialize, including the binder's, reaches the caller, and
            // Game.current keeps its old value.
            Game.current = (Game) bf.Deserialize(file);
            file.Close();
            return true;
        }

        return false;
    }
}
